/*
 * Loads, saves and deletes rows of the MAPPE table, and each method opens its own connection
 * through MyModule. Carica fills the AnagraficaMappe DataSet. Salva writes the UDTAnagraficaMappe
 * struct with an INSERT or an UPDATE, depending on whether its IDMappa is already stored. On
 * insert it writes the new ID back into that struct. The delete methods remove either one map or
 * one map together with the rows that refer to it. Each method reports failure with a false
 * return, and Carica and Salva also fill CodiceErrore and MessaggioErrore from the Visual Basic
 * Err object.
 */
using System;
using System.Data;
using System.Data.OleDb;
using SmartLookConfig;
namespace SmartLookConfig
{
    internal class ClassAnagraficaMappe
    {
        /// <summary>
        /// Set only by a successful Carica.
        /// </summary>
        private DataSet mvarAnagraficaMappe;
        private string mvarUdl;
        /// <summary>
        /// Salva writes this backing field directly. The property getter returns a copy of the
        /// struct, so changing a field through it would not reach this object.
        /// </summary>
        UDT_AnagraficaMappe mvarUDTAnagraficaMappe;
        private Microsoft.VisualBasic.ErrObject Err;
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
        public UDT_AnagraficaMappe UDTAnagraficaMappe
        {
            get
            {
                return mvarUDTAnagraficaMappe;
            }
            set
            {
                mvarUDTAnagraficaMappe = value;

            }
        }
        public DataSet AnagraficaMappe
        {
            get
            {
                return mvarAnagraficaMappe;

            }
            set
            {
                mvarAnagraficaMappe = value;

            }
        }
        public struct UDT_AnagraficaMappe
        {

            public int IDMappa;
            public string Descrizione;
            public string PathImg;
            public string URL;
        }
        /// <summary>
        /// IDMappa zero loads every map; any other value loads at most that map. Returns true only
        /// when at least one row came back, so false means either no match or an error, and
        /// CodiceErrore tells which.
        /// </summary>
        public bool Carica(int IDMappa)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand Cmd;
            OleDbDataAdapter ResultSetAdapter;
            DataSet dsResultSet;
            string strSql = "";
            MyModule MyLib = new MyModule();

            try
            {
                AzzeraErrore();


                dsResultSet = new DataSet();
                MyLib.ApriConnessione(ref Conn);
                strSql = "";

                strSql = strSql + " SELECT * FROM MAPPE ";
                if (IDMappa != 0)
                {
                    // Only the WHERE is conditional, so IDMappa 0 leaves just SELECT * FROM MAPPE.
                    strSql += " WHERE IDMAPPA = " +IDMappa;
                }
                Cmd = new OleDbCommand(strSql, Conn);
                ResultSetAdapter = new OleDbDataAdapter(Cmd);
                ResultSetAdapter.Fill(dsResultSet);

                Cmd = null;
                ResultSetAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaMappe = dsResultSet;

                // Filling from a SELECT always creates Tables[0], even when no row matches.
                if (dsResultSet.Tables[0].Rows.Count > 0)
                {

                    return true;
                }
                else
                {

                    return false;
                }
            }
            catch (Exception ex) {
                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Writes UDTAnagraficaMappe to MAPPE in two steps: a lookup by its IDMappa, then one
        /// INSERT or UPDATE on the same connection.
        /// </summary>
        public bool Salva(string UDL)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand Cmd;
            OleDbDataAdapter ResultSetAdapter;
            DataSet dsResultSet = new DataSet();
            string strSql;
            bool blnNuovoRecord = false;

            MyModule MyLib = new MyModule();
            int intNewID = 0;

            try
            {
                AzzeraErrore();
                MyLib.ApriConnessione(ref Conn);
                strSql = "";
                strSql = "SELECT * FROM MAPPE WHERE IDMappa=" + MyLib.SQLFormatIntVal(UDTAnagraficaMappe.IDMappa.ToString());
                Cmd = new OleDbCommand(strSql, Conn);
                ResultSetAdapter = new OleDbDataAdapter(Cmd);
                ResultSetAdapter.Fill(dsResultSet);
                // The flag ends true when a row with this IDMappa already exists, which leads to
                // the UPDATE branch; no row leads to INSERT. For example, IDMappa 0 with no map 0
                // stored inserts a new map under the ID from GetMaxID.
                if (dsResultSet.Tables[0].Rows.Count == 0)
                    blnNuovoRecord = false;
                else
                    blnNuovoRecord = true;
                Cmd = null;
                ResultSetAdapter = null;

                if (blnNuovoRecord == false)
                {
                    // The ID from GetMaxID replaces whatever IDMappa the caller set, so callers
                    // read the assigned ID from UDTAnagraficaMappe after a true return.
                    intNewID = MyLib.GetMaxID("MAPPE", "IDMappa");
                    mvarUDTAnagraficaMappe.IDMappa = intNewID;
                    strSql = "";
                    strSql += "INSERT INTO MAPPE(IDMappa, Descrizione, PathImg, URL) values (";
                    strSql = strSql + MyLib.SQLFormatIntVal(intNewID.ToString()) + ",";
                    strSql = strSql + MyLib.SQLFormatTextVal(UDTAnagraficaMappe.Descrizione) + ",";
                    strSql = strSql + MyLib.SQLFormatTextVal(UDTAnagraficaMappe.PathImg) + ",";
                    strSql = strSql + MyLib.SQLFormatTextVal(UDTAnagraficaMappe.URL) + ")";
                }

                else
                {
                    strSql = "";
                    strSql = strSql + "UPDATE MAPPE set Descrizione=" + MyLib.SQLFormatTextVal(UDTAnagraficaMappe.Descrizione);
                    strSql = strSql + ", PathImg=" + MyLib.SQLFormatTextVal(UDTAnagraficaMappe.PathImg);
                    strSql = strSql + ", URL=" + MyLib.SQLFormatTextVal(UDTAnagraficaMappe.URL);
                    // The UPDATE keeps the stored IDMappa and overwrites the other three columns.
                    strSql = strSql + " where IDMappa=" + UDTAnagraficaMappe.IDMappa;
                }
                Cmd = new OleDbCommand(strSql, Conn);
                Cmd.ExecuteNonQuery();

                Cmd = null;
                dsResultSet = null;
                Conn.Close();
                // Assigns the backing field to itself through the setter, so the property now
                // holds the ID the statement used.
                UDTAnagraficaMappe = mvarUDTAnagraficaMappe;
                Conn = null;
                return true;

            }
            catch (Exception ex) {
                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Deletes only the MAPPE row. Rows in other tables that carry this IDMappa stay, unlike in
        /// EliminaMappaEOggetti. Any exception returns false.
        /// </summary>
        public bool Elimina(string UDL, int IDMappa)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand Cmd;

            MyModule MyLib = new MyModule();
            string strSql = "";
            try
            {
                AzzeraErrore();
                MyLib.ApriConnessione(ref Conn);
                strSql = "";
                strSql = strSql + "DELETE FROM MAPPE WHERE IDMappa=" + MyLib.SQLFormatIntVal(Convert.ToString(IDMappa));
                Cmd = new OleDbCommand(strSql, Conn);
                Cmd.ExecuteNonQuery();
                Cmd = null;
                Conn.Close();
                return true;
            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes the rows in OGGETTI, LINKMAPPE and UtentiMappe that refer to the map before
        /// deleting the map itself, so no table is left pointing at a removed map.
        /// </summary>
        public bool EliminaMappaEOggetti(int IDMappa)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand Cmd;

            MyModule MyLib = new MyModule();
            string strSql = "";
            try
            {
                AzzeraErrore();
                MyLib.ApriConnessione(ref Conn);
                strSql = "";
                strSql = strSql + "DELETE FROM OGGETTI WHERE IDMappa=" + MyLib.SQLFormatIntVal(Convert.ToString(IDMappa));
                Cmd = new OleDbCommand(strSql, Conn);
                Cmd.ExecuteNonQuery();
                strSql = "";
                // A link row is removed when the map is on either end, as IDMappaP or as IDMappaF.
                strSql = strSql + "DELETE FROM LINKMAPPE WHERE IDMappaP=" + MyLib.SQLFormatIntVal(Convert.ToString(IDMappa)) + " OR IDMappaF=" + MyLib.SQLFormatIntVal(Convert.ToString(IDMappa));
                Cmd = new OleDbCommand(strSql, Conn);
                Cmd.ExecuteNonQuery();
                strSql = "";
                strSql = strSql + "DELETE FROM UtentiMappe WHERE IDMappa=" + MyLib.SQLFormatIntVal(Convert.ToString(IDMappa));
                Cmd = new OleDbCommand(strSql, Conn);
                Cmd.ExecuteNonQuery();
                strSql = "";
                strSql = strSql + "DELETE FROM MAPPE WHERE IDMappa=" + MyLib.SQLFormatIntVal(Convert.ToString(IDMappa));
                // Each statement runs on its own with no transaction. An exception partway through
                // leaves the deletions already done in place and returns false.
                Cmd = new OleDbCommand(strSql, Conn);
                Cmd.ExecuteNonQuery();
                Cmd = null;
                Conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        //Gestione errori
        private void AzzeraErrore()
        {
            if ((Err) != null)
            {
                 Err.Clear();
            }
            CodiceErrore = 0;
            MessaggioErrore = "";
        }
        private void CaricaErrore()
        {
            // Reads back the exception that SetProjectError stored in the catch.
            Err = Microsoft.VisualBasic.Information.Err();
            if ((Err) != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }
}
