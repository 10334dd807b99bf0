using System;

namespace Monitor
{
    /// <summary>
    /// Gruppi di controlli (GRUPPOCONTROLLI) dei template: dal codice di gruppo che arriva dal driver
    /// all'IDGruppo e alla sua descrizione in lingua.
    /// </summary>
    public class ClassAnagraficaGruppoControlli
    {
        /// <summary>
        /// Ritorna l'IDGruppo del gruppo con questo CodiceGruppo nel gruppo template e mette in Descr la sua
        /// descrizione nella lingua IndiceLingua; 0 e Descr "" se non c'è o in caso di errore.
        /// </summary>
        public int TrovaIdentificatore(int IDGruppoTemplate, int CodiceGruppo, string IndiceLingua, ref string Descr)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.DataSet oDS = new System.Data.DataSet();
            MyModule Mod = new MyModule();
            Descr = "";
            try
            {
                Mod.ApriConnessione(ref ConnObj, "", "");
                // IndiceLingua entra nel nome della colonna (Descrizione1..50), i valori come parametri
                System.Data.OleDb.OleDbCommand oCmd = new System.Data.OleDb.OleDbCommand("SELECT IDGruppo, Descrizione" + IndiceLingua +
                    " AS Descr FROM GruppoControlli WHERE IDGruppoTemplate=? AND CodiceGruppo=?", ConnObj);
                oCmd.Parameters.AddWithValue("?", IDGruppoTemplate);
                oCmd.Parameters.AddWithValue("?", CodiceGruppo);
                new System.Data.OleDb.OleDbDataAdapter(oCmd).Fill(oDS);
                ConnObj.Close();
                if (oDS.Tables[0].Rows.Count == 0)
                {
                    return 0;
                }
                Descr = oDS.Tables[0].Rows[0]["Descr"].ToString();
                return Convert.ToInt32(oDS.Tables[0].Rows[0]["IDGruppo"]);
            }
            catch
            {
                ConnObj.Close();
                return 0;
            }
        }
    }
}
