/*
 * Reads the actions of a command-group template from the GRUPPOTEMPLATEAZIONI table into a DataSet
 * exposed by the AnagraficaGruppoTemplateAzioni property. Both loaders follow the same path. Each
 * opens a connection through MyModule and builds a SELECT that reads a language-specific
 * description column under the alias DescrizioneBreve. It then adds a WHERE condition for each
 * filter that is given, fills a new DataSet and closes the connection. Every call first clears the
 * error state. On an exception the connection is closed, the exception goes to the Visual Basic
 * Err object, and CaricaErrore copies its number and text into CodiceErrore and MessaggioErrore,
 * so callers read those after a false result.
 */
using System.Data;
using System.Data.OleDb;
namespace SmartLookConfig
{
    internal class ClassAnagraficaGruppoTemplateAzioni
    {

        /// <summary>
        /// Replaced only by a successful load; a failed load leaves the previous DataSet in place.
        /// </summary>
        private DataSet mvarAnagraficaGruppoTemplateAzioni;
        private string mvarUdl;
        UDT_AnagraficaGruppoTemplateAzioni mvarUDTAnagraficaGruppoTemplateAzioni;
        /// <summary>
        /// Visual Basic error object captured by CaricaErrore; null until the first failure.
        /// </summary>
        private Microsoft.VisualBasic.ErrObject Err;
        /// <summary>
        /// Reset to zero at the start of each call and set from Err.Number when that call fails.
        /// </summary>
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
        public UDT_AnagraficaGruppoTemplateAzioni UDTAnagraficaGruppoTemplateAzioni
        {
            get
            {
                return mvarUDTAnagraficaGruppoTemplateAzioni;
            }
            set
            {
                mvarUDTAnagraficaGruppoTemplateAzioni = value;

            }
        }
        public DataSet AnagraficaGruppoTemplateAzioni
        {
            get
            {
                return mvarAnagraficaGruppoTemplateAzioni;

            }
            set
            {
                mvarAnagraficaGruppoTemplateAzioni = value;

            }
        }
        /// <summary>
        /// One action's values as plain fields; Carica and Carica1 fill only the DataSet, not this
        /// struct.
        /// </summary>
        public struct UDT_AnagraficaGruppoTemplateAzioni
        {

            public int IDGruppoTemplate;
            public int IDGruppoComandi;
            public int IDAzione;
            public string DescrizioneBreve;
            public string DescrizioneLunga;
            public string Comando;
            public string Descrizione1;
        }

        /// <summary>
        /// Zero in any ID means no filter on that column. Returns true after any successful query,
        /// even one that matched no rows.
        /// </summary>
        public bool Carica(int IDGruppoTemplate, int IDGruppoComandi, int IDAzione, string IndiceLingua)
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


                // The column read is Descrizione followed by whatever PulisciIndiceLingua returns
                // for IndiceLingua, so the language decides which description column comes back.
                strSql = strSql + " SELECT IDGruppoTemplate, IDGruppoComandi, IDAzione, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " AS DescrizioneBreve, Comando FROM GRUPPOTEMPLATEAZIONI WHERE";
                if (IDGruppoTemplate != 0)
                {
                    // Each condition ends in three spaces plus AND, six characters in all, which
                    // the trim below relies on.
                    strSql = strSql + " IDGruppoTemplate=" + IDGruppoTemplate + "   AND";
                }
                if (IDGruppoComandi != 0)
                {
                    strSql = strSql + " IDGruppoComandi=" + IDGruppoComandi + "   AND";
                }
                if (IDAzione != 0)
                {
                    strSql = strSql + " IDAzione=" + IDAzione + "   AND";
                }
                // Drops the last six characters: the trailing "   AND" when a filter was added,
                // otherwise " WHERE". With IDGruppoTemplate 4 and the rest zero this leaves "...
                // WHERE IDGruppoTemplate=4". With all three zero it leaves a SELECT with no WHERE,
                // which returns every row.
                strSql = strSql.Substring(0, strSql.Length - 6);
                Cmd = new OleDbCommand(strSql, Conn);
                ResultSetAdapter = new OleDbDataAdapter(Cmd);
                ResultSetAdapter.Fill(dsResultSet);

                Cmd = null;
                ResultSetAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaGruppoTemplateAzioni = dsResultSet;

                return true;
            }
            catch (System.Exception ex) 
            {
                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Same query as Carica, but filters on Comando instead of IDAzione and takes its filters
        /// as strings, where an empty string means no filter. Returns false both on error and when
        /// nothing matches; only CodiceErrore tells those apart.
        /// </summary>
        public bool Carica1(string IDGruppoTemplate, string IDGruppoComandi, string Comando, string IndiceLingua)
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


                strSql = strSql + " SELECT IDGruppoTemplate, IDGruppoComandi, IDAzione, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " AS DescrizioneBreve, Comando FROM GRUPPOTEMPLATEAZIONI WHERE";
                if (IDGruppoTemplate != "")
                {
                    strSql = strSql + " IDGruppoTemplate=?   AND";
                }
                if (IDGruppoComandi != "")
                {
                    strSql = strSql + " IDGruppoComandi=?   AND";
                }
                if (Comando != "")
                {
                    strSql = strSql + " Comando=?   AND";
                }
                strSql = strSql.Substring(0, strSql.Length - 6);
                Cmd = new OleDbCommand(strSql, Conn);
                // OleDb binds ? placeholders by position, not by name, so parameters must be added
                // in the same order and under the same conditions as the clauses above.
                if (IDGruppoTemplate != "")
                {
                    // int.Parse throws on null or on text that is not a whole number, which lands
                    // in the catch and returns false.
                    Cmd.Parameters.AddWithValue("@IDGruppoTemplate", int.Parse(IDGruppoTemplate));
                }
                if (IDGruppoComandi != "")
                {
                    Cmd.Parameters.AddWithValue("@IDGruppoComandi", int.Parse(IDGruppoComandi));
                }
                if (Comando != "")
                {
                    // A null Comando passes the != "" test, so its condition is added and bound to
                    // an empty string.
                    Cmd.Parameters.AddWithValue("@Comando", Comando ?? "");
                }
                ResultSetAdapter = new OleDbDataAdapter(Cmd);
                ResultSetAdapter.Fill(dsResultSet);

                Cmd = null;
                ResultSetAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaGruppoTemplateAzioni = dsResultSet;

                if (AnagraficaGruppoTemplateAzioni.Tables[0].Rows.Count > 0)
                {

                    return true;
                }
                else
                {

                    return false;
                }
            }
            catch (System.Exception ex)
            {
                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }


        //Gestione errori
        private void AzzeraErrore()
        {
            // Err stays null until CaricaErrore has run once.
            if ((Err) != null)
            {
                 Err.Clear();
            }
            CodiceErrore = 0;
            MessaggioErrore = "";
        }
        private void CaricaErrore()
        {
            // SetProjectError in the catch stored the exception in the Visual Basic Err object;
            // Err() reads it back so its Number and Description can be copied.
            Err = Microsoft.VisualBasic.Information.Err();
            if ((Err) != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore =  Err.Description;
            }
        }
    }
}
