/*
 * Reads, writes, deletes and archives rows of the LOG table over OleDb connections opened by
 * MyModule.ApriConnessione, with each public method opening and closing its own connection.
 * CaricaLog and Carica fill a new DataSet and publish it through AnagraficaLog, Salva writes the
 * UDTAnagraficaLog struct as an insert or an update, Elimina removes one row, and
 * ArchiviaLogSuStorico copies chosen rows into ClassAnagraficaStoricoLog before deleting them.
 * Every public method returns true on success and false on failure, clearing CodiceErrore and
 * MessaggioErrore on entry and filling them from the Visual Basic Err object when an exception is
 * caught.
 */
#pragma warning disable 1684
using System;
using System.Data;

using System.Data.SqlClient;

namespace SmartLookConfig
{
	public class ClassAnagraficaLog
	{
		/// <summary>
		/// Last result of CaricaLog or Carica; it is replaced only when the query succeeds, so
		/// after a failed load it still holds the previous rows.
		/// </summary>
		private System.Data.DataSet mvarAnagraficaLog;
		private string mvarUdl;
		
		/// <summary>
		/// Record that Salva reads to build its INSERT or UPDATE; callers set it through
		/// UDTAnagraficaLog before calling Salva.
		/// </summary>
		private ClassAnagraficaLog.UDT_AnagraficaLog mvarUDTAnagraficaLog;

		#region -- Metodi e proprietà comuni --
        public string UDL
        {
            get {
                return mvarUdl;
            }
            set {
                mvarUdl = value;
            }
        }
        public ClassAnagraficaLog.UDT_AnagraficaLog UDTAnagraficaLog
        {
            get {
                return mvarUDTAnagraficaLog;
            }
            set {
                mvarUDTAnagraficaLog = value;
            }
        }
        public System.Data.DataSet AnagraficaLog
        {
            get {
                return mvarAnagraficaLog;
            }
            set {
                mvarAnagraficaLog = value;
            }
        }

        /// <summary>
        /// Stays null until the first CaricaErrore call, so AzzeraErrore checks it before clearing.
        /// </summary>
        private Microsoft.VisualBasic.ErrObject Err = null;
        
        //* Var valorizzate se viene generata l'eccezione di connessione.
        public long CodiceErrore;
        public string MessaggioErrore;
        #endregion

		/// <summary>
		/// One LOG row as plain values, with Data kept as text; Salva writes every field except
		/// Data, and takes IDLog only to find the row, not as the key of a new one.
		/// </summary>
		public struct UDT_AnagraficaLog
		{
    		public int IDLog;
    		public string Data;
    		public int IDRete;
    		public int IDCentrale;
    		public string Identificatore;
    		public int IDGruppoTemplate;
    		public int IDGruppoControllo;
    		public string CodiceGruppo;
    		public int IDControllo;
    		public string CodiceControllo;
    		public int TipoCentrale;
    		public string Field1;
    		public string Field2;
    		public string Field3;
		}


		/// <summary>
		/// Loads LOG joined to Utenti, newest first, filtered by Tipo, into AnagraficaLog.
		/// </summary>
		public bool CaricaLog(string Tipo)
        {
            System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand cm;
            System.Data.OleDb.OleDbDataAdapter da;
            System.Data.DataSet ds;
            string SQL = "";
            MyModule myModule = new MyModule();

            try
            {
                AzzeraErrore();

                ds = new System.Data.DataSet();

                myModule.ApriConnessione(ref cn,"" , "");

                SQL = "";
                // The aliases Tipo, DComando, Origine and Utente are the column names the
                // resulting table exposes, so readers of AnagraficaLog must use them rather than
                // the LOG names.
                SQL = " SELECT Log.Identificatore as Tipo, Log.Field2 as DComando,Log.Field3 as Origine, Utenti.Nome as Utente, Log.IDLog as IDLog,Log.Data AS Data ";
                // The LEFT JOIN keeps log rows whose Field1 matches no Utenti.Logon; for those
                // rows Utente is null.
                SQL += " FROM (Log LEFT JOIN Utenti on Log.Field1=Utenti.Logon) ";
                // "T" adds no filter, "A" keeps the four logon and logoff identifiers, "C" keeps
                // CMD, and "S" keeps everything except those five; any other value falls through
                // with no WHERE, so it behaves like "T".
                switch (Tipo)
                {
                    case "T":
                        break;
                    case "A":
                        SQL += " WHERE Log.Identificatore='LOGON_M' or Log.Identificatore='LOGOFF_M' or Log.Identificatore='LOGON_C' or Log.Identificatore='LOGOFF_C'";
                        break;
                    case "C":
                        SQL += " WHERE Log.Identificatore='CMD'";
                        break;
                    case "S":
                        SQL += " WHERE Log.Identificatore<>'LOGON_M' and Log.Identificatore<>'LOGOFF_M' and Log.Identificatore<>'LOGON_C' and Log.Identificatore<>'LOGOFF_C' and Log.Identificatore<>'CMD'";
                        break;
                }
                SQL += " ORDER BY Log.DATA desc ";
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                da = new System.Data.OleDb.OleDbDataAdapter(cm);
                da.Fill(ds);
                cm = null;
                da = null;
                cn.Close();
                cn = null;
                AnagraficaLog = ds;

                return true;
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
                // SetProjectError loads ex into the Err object so that CaricaErrore, called next,
                // can read its number and description; swapping the two calls would leave the
                // error fields stale.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();                
                return false;
            }

        }
		/// <summary>
		/// Loads LOG rows into AnagraficaLog, newest first: IDLog 0 returns the whole table, any
		/// other value returns at most the one matching row, for example IDLog 42 gives WHERE
		/// IDLog=42.
		/// </summary>
		public bool Carica(int IDLog)
        {
            System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand cm;
            System.Data.OleDb.OleDbDataAdapter da;
            System.Data.DataSet ds;
            string SQL = "";
            MyModule myModule = new MyModule();

            try
            {
                AzzeraErrore();

				ds = new System.Data.DataSet();

                myModule.ApriConnessione(ref cn,"" , "");

				SQL = "";
				SQL += " SELECT * FROM LOG ";
				if (IDLog != 0)
				{
					SQL += " WHERE IDLog=" + IDLog;
				}
                SQL += " ORDER BY DATA desc ";
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                da = new System.Data.OleDb.OleDbDataAdapter(cm);
                da.Fill(ds);
                cm = null;
                da = null;
                cn.Close();
                cn = null;
                AnagraficaLog = ds;

                return true;
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }
        /// <summary>
        /// Saves UDTAnagraficaLog: a row with its IDLog is updated in place, otherwise a new row is
        /// inserted under a fresh id.
        /// </summary>
        public bool Salva(string UDL)
        {
            System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand cm;
            System.Data.OleDb.OleDbDataAdapter da;
            System.Data.DataSet ds = new System.Data.DataSet();
            string SQL;
            bool Exist = false;
            MyModule myModule = new MyModule();
            int MyID = 0;
            
            try
            {
                AzzeraErrore();

                myModule.ApriConnessione(ref cn, "","");
                
                SQL = "";
                // Only the existence of a row decides the branch below; its contents are not used.
                SQL = "SELECT * FROM LOG WHERE IDLog=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDLog.ToString());
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                da = new System.Data.OleDb.OleDbDataAdapter(cm);
                da.Fill(ds);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    Exist = false;
                }
                else
                {
                    Exist = true;
                }
                cm = null;
                da = null;
                if (!Exist)
                {
                    // The new row takes the id returned by GetMaxID for column IDLog of table Log,
                    // so the IDLog in the struct is ignored on insert and the caller's struct is
                    // not updated with the new id.
                    MyID = myModule.GetMaxID("Log", "IDLog");
                    SQL = "";
                    SQL += "INSERT INTO LOG(IDLog, IDRete, IDCentrale, Identificatore, IDGruppoTemplate, IDGruppoControllo, CodiceGruppo, IDControllo, CodiceControllo, TipoCentrale, [Field1], [Field2], [Field3]) values (";
                    SQL += myModule.SQLFormatIntVal(MyID.ToString()) + ",";
                    SQL += myModule.SQLFormatIntVal(UDTAnagraficaLog.IDRete.ToString()) + ",";
                    SQL += myModule.SQLFormatIntVal(UDTAnagraficaLog.IDCentrale.ToString()) + ",";
                    SQL += myModule.SQLFormatTextVal(UDTAnagraficaLog.Identificatore) + ",";
                    SQL += myModule.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoTemplate.ToString()) + ",";
                    SQL += myModule.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoControllo.ToString()) + ",";
                    SQL += myModule.SQLFormatTextVal(UDTAnagraficaLog.CodiceGruppo) + ",";
                    SQL += myModule.SQLFormatIntVal(UDTAnagraficaLog.IDControllo.ToString()) + ",";
                    SQL += myModule.SQLFormatTextVal(UDTAnagraficaLog.CodiceControllo) + ",";
                    SQL += myModule.SQLFormatIntVal(UDTAnagraficaLog.TipoCentrale.ToString()) + ",";
                    // Null text fields are written as an empty string literal, so Field1 to Field3
                    // never receive a database null from this method; the same rule holds in the
                    // UPDATE branch.
                    if (UDTAnagraficaLog.Field1 != null)
                    {
                        SQL += myModule.SQLFormatTextVal(UDTAnagraficaLog.Field1) + ",";
                    }
                    else
                    {
                        SQL += "'',";
                    }
                    if (UDTAnagraficaLog.Field2 != null)
                    {
                        SQL += myModule.SQLFormatTextVal(UDTAnagraficaLog.Field2) + ",";
                    }
                    else
                    {
                        SQL += "'',";
                    }
                    if (UDTAnagraficaLog.Field3 != null)
                    {
                        // Field3 is the last value, so this branch closes the VALUES list instead
                        // of adding a comma.
                        SQL += myModule.SQLFormatTextVal(UDTAnagraficaLog.Field3) + ")";
                    }
                    else
                    {
                        SQL += "'')";
                    }
                }
                else
                {
                    // The UPDATE rewrites every column except IDLog and Data, so a struct with
                    // default values overwrites the stored row with zeros and empty text.
                    SQL = "";
                    SQL += "UPDATE LOG set IDRete=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDRete.ToString());
                    SQL += ", IDCentrale=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDCentrale.ToString());
                    SQL += ", Identificatore=" + myModule.SQLFormatTextVal(UDTAnagraficaLog.Identificatore);
                    SQL += ", IDGruppoTemplate=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoTemplate.ToString());
                    SQL += ", IDGruppoControllo=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoControllo.ToString());
                    SQL += ", CodiceGruppo=" + myModule.SQLFormatTextVal(UDTAnagraficaLog.CodiceGruppo);
                    SQL += ", IDControllo=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDControllo.ToString());
                    SQL += ", CodiceControllo=" + myModule.SQLFormatTextVal(UDTAnagraficaLog.CodiceControllo);
                    SQL += ", TipoCentrale=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.TipoCentrale.ToString());
                    if (UDTAnagraficaLog.Field1 != null)
                    {
                        SQL += ", [Field1]=" + myModule.SQLFormatTextVal(UDTAnagraficaLog.Field1);
                    }
                    else
                    {
                        SQL += ", [Field1]=''";
                    }
                    if (UDTAnagraficaLog.Field2 != null)
                    {
                        SQL += ", [Field2]=" + myModule.SQLFormatTextVal(UDTAnagraficaLog.Field2);
                    }
                    else
                    {
                        SQL += ", [Field2]=''";
                    }
                    if (UDTAnagraficaLog.Field3 != null)
                    {
                        SQL += ", [Field3]=" + myModule.SQLFormatTextVal(UDTAnagraficaLog.Field3);
                    }
                    else
                    {
                        SQL += ", [Field3]=''";
                    }
                    SQL += " where IDLog=" + myModule.SQLFormatIntVal(UDTAnagraficaLog.IDLog.ToString());
                }
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                // Runs on the same connection opened for the existence check, which stays open
                // until here.
                cm.ExecuteNonQuery();                

                cm = null;
                ds = null;
                cn.Close();
                UDTAnagraficaLog = mvarUDTAnagraficaLog;
                cn = null;
                return true;
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }
        /// <summary>
        /// Deletes the LOG row with this IDLog; an id that matches no row still returns true, since
        /// the affected count is not checked.
        /// </summary>
        public bool Elimina(string UDL, int IDLog)
        {
            System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand cm;
            MyModule myModule = new MyModule();
            string SQL = "";
            
            try
            {
                AzzeraErrore();
                myModule.ApriConnessione(ref cn,"" , "");
                SQL = "";
                SQL += "DELETE FROM LOG WHERE IDLog=" + myModule.SQLFormatIntVal(Convert.ToString(IDLog));
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                cm.ExecuteNonQuery();
                
                cm = null;
                cn.Close();
                return true;
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        	
        }
        
        /// <summary>
        /// Moves the rows listed in ListaLog into the history table through
        /// ClassAnagraficaStoricoLog, then deletes them from LOG, showing progress on pb1.
        /// </summary>
        public bool ArchiviaLogSuStorico(int[] ListaLog, ref System.Windows.Forms.ToolStripProgressBar pb1)
        {
            ClassAnagraficaStoricoLog myAnStoricoLog;
            ClassAnagraficaStoricoLog.UDT_AnagraficaStoricoLog udtAnagraficaStoricoLog;
            System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand cm;
            System.Data.OleDb.OleDbDataAdapter da;
            System.Data.DataSet ds;
            string SQL = "";
            int i;
            MyModule myModule = new MyModule();

            try
            {
                AzzeraErrore();

                ds = new System.Data.DataSet();

                myModule.ApriConnessione(ref cn,"" , "");
                SQL = "";
                // Builds an IN list by appending each id and a comma, then trimming the last
                // character; for {5, 9} the text becomes IN( 5,9) . With an empty array the trim
                // removes the space after the parenthesis instead, and the list becomes IN().
                SQL += " SELECT * FROM LOG  WHERE IDLog IN( ";
                for (i = 0; i < ListaLog.Length; i++)
                {
                    SQL += ListaLog[i].ToString() + ",";
                }
                SQL = SQL.Substring(0, SQL.Length - 1);
                SQL += ") ";
                SQL += " ORDER BY IDLog";
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                da = new System.Data.OleDb.OleDbDataAdapter(cm);
                da.Fill(ds);
                cm = null;
                da = null;
                pb1.Visible = (true);
                pb1.Minimum = (0);
                // One step per fetched row plus one for the final delete, so with 3 rows the bar
                // runs 0 to 4 and reaches its maximum only after the DELETE.
                pb1.Maximum = (ds.Tables[0].Rows.Count + 1);
                pb1.Value = (0);

                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    myAnStoricoLog = new ClassAnagraficaStoricoLog();
                    // IDLog is set to 0 so that the history copy is not tied to the LOG id.
                    udtAnagraficaStoricoLog = new ClassAnagraficaStoricoLog.UDT_AnagraficaStoricoLog();
                    udtAnagraficaStoricoLog.IDLog = 0;
                    udtAnagraficaStoricoLog.Data = ds.Tables[0].Rows[i]["Data"].ToString();
                    // Numeric columns are read through ToString and Convert.ToInt32, so a null
                    // value becomes an empty string and throws a FormatException, which ends the
                    // method with false before anything is deleted.
                    udtAnagraficaStoricoLog.IDRete = System.Convert.ToInt32(ds.Tables[0].Rows[i]["IDRete"].ToString());
                    udtAnagraficaStoricoLog.IDCentrale = System.Convert.ToInt32(ds.Tables[0].Rows[i]["IDCentrale"].ToString());
                    udtAnagraficaStoricoLog.Identificatore = ds.Tables[0].Rows[i]["Identificatore"].ToString();
                    udtAnagraficaStoricoLog.IDGruppoTemplate = System.Convert.ToInt32(ds.Tables[0].Rows[i]["IDGruppoTemplate"].ToString());
                    udtAnagraficaStoricoLog.IDGruppoControllo = System.Convert.ToInt32(ds.Tables[0].Rows[i]["IDGruppoControllo"].ToString());
                    udtAnagraficaStoricoLog.CodiceGruppo = ds.Tables[0].Rows[i]["CodiceGruppo"].ToString();
                    udtAnagraficaStoricoLog.IDControllo = System.Convert.ToInt32(ds.Tables[0].Rows[i]["IDControllo"].ToString());
                    udtAnagraficaStoricoLog.CodiceControllo = ds.Tables[0].Rows[i]["CodiceControllo"].ToString();
                    udtAnagraficaStoricoLog.TipoCentrale = System.Convert.ToInt32(ds.Tables[0].Rows[i]["TipoCentrale"].ToString());
                    udtAnagraficaStoricoLog.Field1 = ds.Tables[0].Rows[i]["Field1"].ToString();
                    udtAnagraficaStoricoLog.Field2 = ds.Tables[0].Rows[i]["Field2"].ToString();
                    udtAnagraficaStoricoLog.Field3 = ds.Tables[0].Rows[i]["Field3"].ToString();
                    // Field4 and Field5 are read from the LOG result, so SELECT * must return
                    // those columns or the row indexer throws.
                    udtAnagraficaStoricoLog.Field4 = ds.Tables[0].Rows[i]["Field4"].ToString();
                    udtAnagraficaStoricoLog.Field5 = ds.Tables[0].Rows[i]["Field5"].ToString();
                    myAnStoricoLog.UDTAnagraficaStoricoLog = udtAnagraficaStoricoLog;
                    // Each row is saved on its own as it is read; if a later row throws, rows
                    // already copied stay in the history table while all rows remain in LOG.
                    myAnStoricoLog.Salva("");
                    pb1.Value += 1;
                }
                SQL = "";
                // The delete uses the same ids as the select, including ids that matched no row,
                // and runs only after every copy step has finished.
                SQL += "DELETE FROM LOG WHERE IDLog IN( ";
                for (i = 0; i < ListaLog.Length; i++)
                {
                    SQL += ListaLog[i].ToString() + ",";
                }
                SQL = SQL.Substring(0, SQL.Length - 1);
                SQL += ") ";
                cm = new System.Data.OleDb.OleDbCommand(SQL, cn);
                cm.ExecuteNonQuery();
                pb1.Value += 1;
                pb1.Visible = (false);
                cn.Close();
                cn = null;
                return true;
            }
            catch (Exception ex)
            {
                if (cn != null) cn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }
        }
        

        #region --Funzioni comuni Azzera,Carica dell'errore --
        /// <summary>
        /// Called first by every public method so that the error fields describe only the current
        /// call.
        /// </summary>
        private void AzzeraErrore()
        {
            if (Err!=null)
            {
                Err.Clear();
            }
            CodiceErrore = 0;
            MessaggioErrore = "";
        }

        /// <summary>
        /// Fills the error fields from the error that the catch has just set.
        /// </summary>
        private void CaricaErrore()
        {
            // Reads the Err object that SetProjectError filled in the catch block; the error
            // fields keep the values set by AzzeraErrore if Err comes back null.
            Err = Microsoft.VisualBasic.Information.Err();
            if (Err!=null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
        #endregion
	}
}
