/*
 * Reads language rows from the LINGUE table and writes the chosen language into the SETTAGGI table
 * through OLE DB. Carica fills the AnagraficaLingue DataSet with either every language or a single
 * one, sorted by Descrizione, and records failures in CodiceErrore and MessaggioErrore through the
 * same AzzeraErrore and CaricaErrore pair used in ClassAnagraficaGruppoTemplateControlli.
 * Impostalingua reports failure only through its return value.
 */
using Microsoft.VisualBasic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace SmartLookConfig
{
    class ClassAnagraficaLingue
    {
        DataSet mvarAnagraficaLingue;
        string mvarUdl;
        private UDT_AnagraficaLingue mvarUDTAnagraficaLingue;
        private ErrObject Err;
        public long CodiceErrore;
        public string MessaggioErrore;
        public string UDL
        {
            get
            {
                return mvarUdl;
            }

            set
            {
                mvarUdl = value;
            }
        }
        public UDT_AnagraficaLingue UDTAnagraficaLingue
        {

            get
            {
                return mvarUDTAnagraficaLingue;
            }

            set
            {
                mvarUDTAnagraficaLingue = value;
            }

        }
        public DataSet AnagraficaLingue
        {

            get
            {
                return mvarAnagraficaLingue;
            }

            set
            {
                mvarAnagraficaLingue = value;
            }

        }
        /// <summary>
        /// Returns false both when no language matches and when the query fails, so callers use
        /// CodiceErrore to tell the two apart. The DataSet is stored even when it is empty.
        /// </summary>
        public bool Carica(string IDLingua)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            DataSet ds;
            string SQL = "";
            MyModule myfunctions = new MyModule();
            try
            {
                AzzeraErrore();
                ds = new DataSet();
                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " SELECT * FROM LINGUE WHERE";
                // A null IDLingua is not equal to "", so it adds the filter and is then bound as
                // an empty string.
                if (IDLingua != "")
                {
                    SQL = SQL + " IDLingua=?  AND";
                }

                // Removes the last five characters. With a filter, "  AND" is dropped, leaving
                // "WHERE IDLingua=?". Without a filter, "WHERE" is dropped, leaving " SELECT *
                // FROM LINGUE " and so returning all rows.
                SQL = SQL.Substring(0, SQL.Length - 5);
                SQL = SQL + " ORDER BY Descrizione";

                cmd = new OleDbCommand(SQL, con);
                if (IDLingua != "")
                {
                    cmd.Parameters.AddWithValue("?", IDLingua ?? "");
                }
                adp = new OleDbDataAdapter(cmd);
                adp.Fill(ds);
                cmd = null;
                adp = null;
                con.Close();
                con = null;


                AnagraficaLingue = ds;

                if (ds.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (System.Exception ex)
            {
                if (con != null) con.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                this.CaricaErrore();
                return false;
            }
        }
        public bool Impostalingua(string IDLingua, string IndiceLingua)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";
            try
            {
                AzzeraErrore();
                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";
                // Parameters bind by position: IDLingua goes to Field1 and IndiceLingua to Field2,
                // in the row whose IDSettaggio is 1.
                SQL = SQL + "UPDATE SETTAGGI SET Field1=?, ";
                SQL = SQL + "Field2=? ";
                SQL = SQL + "WHERE IDSettaggio=1";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", IDLingua ?? "");
                cmd.Parameters.AddWithValue("?", IndiceLingua ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();

                // The count of updated rows is not checked, so true is also returned when no such
                // row exists.
                return true;

            }
            catch
            {
                // The bare catch does not fill CodiceErrore or MessaggioErrore, so only this false
                // shows the failure.
                return false;
            }
        }
        void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }
            this.CodiceErrore = 0;
            this.MessaggioErrore = "";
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
        /// <summary>
        /// One language's values as named fields; Carica returns its rows as a DataSet rather than
        /// filling this struct.
        /// </summary>
        public struct UDT_AnagraficaLingue
        {
            public string IDLingua;
            public string Descrizione;
            public string IndiceLingua;
            public string FileLingua;
            public string IndiceImage;
        }
    }
}
