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
    }
}
