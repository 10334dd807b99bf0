using System.Data;
using System.Data.OleDb;

namespace SmartLookConfig
{
    /// <summary>
    /// Loads the template headers (one per panel type) from TestateTemplate into
    /// AnagraficaTestataTemplate, with columns IDTipo and Descrizione.
    /// </summary>
    class ClassAnagraficaTestateTemplate
    {
        private DataSet mvarAnagraficaTestataTemplate;

        public DataSet AnagraficaTestataTemplate
        {
            get { return mvarAnagraficaTestataTemplate; }
            set { mvarAnagraficaTestataTemplate = value; }
        }

        /// <summary>
        /// IndiceLingua picks the Descrizione column of the language, aliased back to Descrizione.
        /// On failure it returns false and leaves the previous DataSet in place.
        /// </summary>
        public bool CaricaTutti(string IndiceLingua)
        {
            OleDbConnection cn = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter da;
            DataSet ds;
            string SQl = "";
            MyModule myModule = new MyModule();
            try
            {
                ds = new DataSet();
                myModule.ApriConnessione(ref cn, "", "");
                SQl = " SELECT IDTipo, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as Descrizione FROM TestateTemplate ORDER BY IDTipo";
                cmd = new OleDbCommand(SQl, cn);
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                cn.Close();
                AnagraficaTestataTemplate = ds;
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
