using System;
using Microsoft.VisualBasic;

namespace SmartLookConfig
{
    public class ClassAnagraficaReti
    {
        private System.Data.DataSet mvarAnagraficaReti;
        private string mvarUdl;
        private UDT_AnagraficaReti mvarUDTAnagraficaReti;

        public struct UDT_AnagraficaReti
        {
            public int IDRete;
            public string Descrizione;
            public string TipoConnessione;
            public string PathDriver;
            public int OffsetPortPC;
            public string UserName;
            public string Password;
            public int Tipo;
            public string Par0;
            public string Par1;
            public string Par2;
            public string Par3;
            public string Par4;
        }
        private ErrObject Err;

        public long CodiceErrore;
        public string MessaggioErrore;

        public string UDL
        {
            get { return mvarUdl; }
            set
            {
                mvarUdl = value;
            }
        }

        public UDT_AnagraficaReti UDTAnagraficaReti
        {
            get { return mvarUDTAnagraficaReti; }
            set
            {
                mvarUDTAnagraficaReti = value;
            }
        }

        public System.Data.DataSet AnagraficaReti
        {
            get { return mvarAnagraficaReti; }
            set
            {
                mvarAnagraficaReti = value;
            }
        }
        /// <summary>
        /// Loads the RETI row with this IDRete, or every row when IDRete is 0. On failure
        /// AnagraficaReti keeps its previous DataSet.
        /// </summary>
        public bool Carica(int IDRete)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand oCmd;
            System.Data.OleDb.OleDbDataAdapter oAdapter;
            System.Data.DataSet oDS;
            string SQLStmt;
            MyModule Mod = new MyModule();

            try
            {
                AzzeraErrore();
                oDS = new System.Data.DataSet();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                SQLStmt += " SELECT * FROM RETI WHERE";
                if (IDRete != 0)
                {
                    SQLStmt += " IDRete=" + IDRete + "   AND";
                }
                // Removes the last six characters, which are either the trailing "   AND" or, when
                // no filter was added, " WHERE". For IDRete=3, " SELECT * FROM RETI WHERE IDRete=3
                // AND" becomes " SELECT * FROM RETI WHERE IDRete=3". For IDRete=0 it becomes "
                // SELECT * FROM RETI", which returns every row. Any new filter must end in exactly
                // "   AND" for this trim to stay correct.
                SQLStmt = SQLStmt.Substring(0, SQLStmt.Length - 6);
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(oDS);
                oCmd = null;
                oAdapter = null;
                ConnObj.Close();
                ConnObj = null;
                AnagraficaReti = oDS;
                return true;
            }
            catch (Exception ex)
            {
                if (ConnObj != null) ConnObj.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Inserisce la rete di UDTAnagraficaReti (nuovo IDRete da GetMaxID, riletto dal chiamante) o, se IDRete esiste,
        /// aggiorna le sole colonne che la pagina reti modifica: PathDriver, OffsetPortIPC e Tipo restano quelli dell'inserimento.
        /// </summary>
        public bool Salva(string UDL)
        {
            UDT_AnagraficaReti r = mvarUDTAnagraficaReti;
            MyModule Mod = new MyModule();
            try
            {
                AzzeraErrore();
                if (r.IDRete != 0 && Carica(r.IDRete) && AnagraficaReti.Tables[0].Rows.Count > 0)
                    return Esegui("UPDATE RETI SET Descrizione=?, TipoConnessione=?, UserName=?, [Password]=?, Par0=?, Par1=?, Par2=?, Par3=?, Par4=? WHERE IDRete=?",
                        r.Descrizione, r.TipoConnessione, r.UserName, r.Password, r.Par0, r.Par1, r.Par2, r.Par3, r.Par4, r.IDRete);
                r.IDRete = Mod.GetMaxID("RETI", "IDRete");
                mvarUDTAnagraficaReti = r;
                return Esegui("INSERT INTO RETI (IDRete, Descrizione, TipoConnessione, PathDriver, OffsetPortIPC, UserName, [Password], Tipo, Par0, Par1, Par2, Par3, Par4) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    r.IDRete, r.Descrizione, r.TipoConnessione, r.PathDriver, r.OffsetPortPC, r.UserName, r.Password, r.Tipo, r.Par0, r.Par1, r.Par2, r.Par3, r.Par4);
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Cancella la rete e gli oggetti delle mappe che la riguardano (le centrali e le loro righe si cancellano prima, con le loro classi).
        /// </summary>
        public bool Elimina(int IDRete)
        {
            AzzeraErrore();
            return Esegui("DELETE FROM OGGETTI WHERE IDRete=?", IDRete) && Esegui("DELETE FROM RETI WHERE IDRete=?", IDRete);
        }

        bool Esegui(string SQLStmt, params object[] Valori)
        {
            if (new MyModule().EseguiSQL(SQLStmt, Valori))
                return true;
            CaricaErrore();
            return false;
        }

        void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }
            CodiceErrore = 0L;
            MessaggioErrore = "";
        }

        void CaricaErrore()
        {
            Err = Information.Err();
            if (Err != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }
}
