using System;
using System.Data;
using System.Data.OleDb;

namespace SmartLookConfig
{
    /// <summary>
    /// Queries on the map objects in Oggetti.
    /// </summary>
    class ClassAnagraficaOggetti
    {
        /// <summary>
        /// True when some object uses the image set, that is, its Icon is the set folder relative
        /// to GroupObjects (for example "2\14\Notte"). An error also gives true, so a set is never
        /// offered for deletion on a failed lookup.
        /// </summary>
        public bool EsisteOggettoSetImmagini(string SetImmagini)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter da;
            DataSet ds = new DataSet();
            MyModule myModule = new MyModule();
            try
            {
                myModule.ApriConnessione(ref cn, "", "");
                cmd = new OleDbCommand("SELECT IDOggetto FROM Oggetti WHERE Icon = ?", cn);
                cmd.Parameters.AddWithValue("?", SetImmagini ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                cn.Close();
                return ds.Tables[0].Rows.Count > 0;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Una riga di Oggetti per l'editor delle mappe: posizione e dimensioni sono frazioni dell'immagine della mappa.
        /// </summary>
        public struct UDT_AnagraficaOggetti
        {
            public int IDOggetto;
            public int IDMappa;
            public int IDTemplate;
            public int IDRete;
            public int IDCentrale;
            public string Descrizione;
            public double DimW;
            public double DimH;
            public double PosX;
            public double PosY;
            public string Icon;
            public string PathImg;
        }

        public UDT_AnagraficaOggetti UDTAnagraficaOggetti;
        public DataSet AnagraficaOggetti;

        public bool Carica(int IDOggetto)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            DataSet ds = new DataSet();
            MyModule myModule = new MyModule();
            try
            {
                myModule.ApriConnessione(ref cn, "", "");
                cmd = new OleDbCommand("SELECT * FROM Oggetti WHERE IDOggetto = ?", cn);
                cmd.Parameters.AddWithValue("?", IDOggetto);
                new OleDbDataAdapter(cmd).Fill(ds);
                cn.Close();
                AnagraficaOggetti = ds;
                return ds.Tables[0].Rows.Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Un IDOggetto senza riga inserisce un oggetto nuovo (id da GetMaxID, riscritto in UDTAnagraficaOggetti);
        /// altrimenti riscrive descrizione, posizione, dimensioni e immagine.
        /// </summary>
        public bool Salva(string UDL)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myModule = new MyModule();
            try
            {
                bool nuovo = !Carica(UDTAnagraficaOggetti.IDOggetto);
                myModule.ApriConnessione(ref cn, "", "");
                if (nuovo)
                {
                    UDTAnagraficaOggetti.IDOggetto = myModule.GetMaxID("Oggetti", "IDOggetto");
                    cmd = new OleDbCommand("INSERT INTO Oggetti (IDMappa, IDTemplate, IDRete, IDCentrale, Descrizione, DimW, DimH, PosX, PosY, Icon, PathImg, IDOggetto) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", cn);
                    cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.IDMappa);
                    cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.IDTemplate);
                    cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.IDRete);
                    cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.IDCentrale);
                }
                else
                {
                    cmd = new OleDbCommand("UPDATE Oggetti SET Descrizione = ?, DimW = ?, DimH = ?, PosX = ?, PosY = ?, Icon = ?, PathImg = ? WHERE IDOggetto = ?", cn);
                }
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.Descrizione ?? "");
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.DimW);
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.DimH);
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.PosX);
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.PosY);
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.Icon ?? "");
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.PathImg ?? "");
                cmd.Parameters.AddWithValue("?", UDTAnagraficaOggetti.IDOggetto);
                cmd.ExecuteNonQuery();
                cn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Elimina(string UDL, int IDOggetto)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myModule = new MyModule();
            try
            {
                myModule.ApriConnessione(ref cn, "", "");
                cmd = new OleDbCommand("DELETE FROM Oggetti WHERE IDOggetto = ?", cn);
                cmd.Parameters.AddWithValue("?", IDOggetto);
                cmd.ExecuteNonQuery();
                cn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
