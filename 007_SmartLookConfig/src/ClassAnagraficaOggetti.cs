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
                cn.Close();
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
                cn.Close();
                return false;
            }
        }

        /// <summary>
        /// Un IDOggetto senza riga inserisce un oggetto nuovo (id da GetMaxID, riscritto in UDTAnagraficaOggetti);
        /// altrimenti riscrive descrizione, posizione, dimensioni e immagine.
        /// </summary>
        public bool Salva(string UDL)
        {
            MyModule myModule = new MyModule();
            UDT_AnagraficaOggetti o = UDTAnagraficaOggetti;
            try
            {
                if (Carica(o.IDOggetto))
                    return myModule.EseguiSQL("UPDATE Oggetti SET Descrizione = ?, DimW = ?, DimH = ?, PosX = ?, PosY = ?, Icon = ?, PathImg = ? WHERE IDOggetto = ?",
                        o.Descrizione, o.DimW, o.DimH, o.PosX, o.PosY, o.Icon, o.PathImg, o.IDOggetto);
                UDTAnagraficaOggetti.IDOggetto = o.IDOggetto = myModule.GetMaxID("Oggetti", "IDOggetto");
                return myModule.EseguiSQL("INSERT INTO Oggetti (IDMappa, IDTemplate, IDRete, IDCentrale, Descrizione, DimW, DimH, PosX, PosY, Icon, PathImg, IDOggetto) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    o.IDMappa, o.IDTemplate, o.IDRete, o.IDCentrale, o.Descrizione, o.DimW, o.DimH, o.PosX, o.PosY, o.Icon, o.PathImg, o.IDOggetto);
            }
            catch
            {
                return false;
            }
        }

        public bool Elimina(string UDL, int IDOggetto)
        {
            return new MyModule().EseguiSQL("DELETE FROM Oggetti WHERE IDOggetto = ?", IDOggetto);
        }
    }
}
