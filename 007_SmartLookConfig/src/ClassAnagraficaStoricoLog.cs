/*
 * Keeps an in-memory copy of the StoricoLog table and writes single rows back to it, all over
 * OleDb. CaricaStoricoLog and Carica run a SELECT and, on success only, store the result in the
 * AnagraficaStoricoLog DataSet. Salva persists the UDTAnagraficaStoricoLog struct, choosing INSERT
 * or UPDATE by whether its IDLog already exists. Elimina and EliminaTutto delete rows. Each public
 * method first calls AzzeraErrore, builds its own MyModule and connection, returns true or false,
 * and in most failure paths copies the VB Err state into CodiceErrore and MessaggioErrore through
 * CaricaErrore.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic;


namespace SmartLookConfig
{
    class ClassAnagraficaStoricoLog
{

        /// <summary>
        /// One StoricoLog row as Salva writes it: every field goes into the INSERT or UPDATE, and
        /// IDLog decides which of the two runs.
        /// </summary>
        public struct UDT_AnagraficaStoricoLog
        {
            public int IDLog;
            public string Data;
            public int IDRete;
            public int IDCentrale;
            public string Identificatore;
            public int IDGruppoTemplate;
            public int IDGruppoControllo;
            public string CodiceGruppo;
            public int IDControllo ;
            public string CodiceControllo ;
            public int TipoCentrale ;
            public string Field1 ;
            public string Field2 ;
            public string Field3 ;
            public string Field4 ;
            public string Field5;

        }

        /// <summary>
        /// Result of the last successful CaricaStoricoLog or Carica; a failed load leaves the
        /// previous DataSet in place.
        /// </summary>
        private DataSet mvarAnagraficaStoricoLog;
        private string mvarUdl;
        private UDT_AnagraficaStoricoLog mvarUDTAnagraficaStoricoLog;

        /// <summary>
        /// VB error object captured by CaricaErrore and cleared by AzzeraErrore; it stays null
        /// until the first failure.
        /// </summary>
        private ErrObject Err;

        /// <summary>
        /// Reset to 0 and "" at the start of each public method, so after a call they describe only
        /// that call's failure.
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


        public UDT_AnagraficaStoricoLog UDTAnagraficaStoricoLog
	    {
		    get
		    {
			    return mvarUDTAnagraficaStoricoLog;
		    }
		    set
		    {
			    mvarUDTAnagraficaStoricoLog = value;
		    }
	    }

        public DataSet AnagraficaStoricoLog
	    {
		    get
		    {
			    return mvarAnagraficaStoricoLog;
		    }
		    set
		    {
			    mvarAnagraficaStoricoLog = value;
		    }
	    }


        /// <summary>
        /// Loads the log joined with user names, filtered by Tipo, into AnagraficaStoricoLog;
        /// returns false and fills the error fields if anything throws.
        /// </summary>
        public Boolean CaricaStoricoLog(string Tipo)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand DBCommand;
            OleDbDataAdapter DBAdapter;
            DataSet ds;
            string strSql = "";
            MyModule MYM = new MyModule();
            try
            {

                AzzeraErrore();

                ds = new DataSet();

                MYM.ApriConnessione(ref Conn, "", "");

                strSql = "";
                // Columns are renamed (Tipo, DComando, Origine, Utente), so callers of this method
                // must read the aliases, not the StoricoLog column names.
                strSql += " SELECT StoricoLog.Identificatore as Tipo, StoricoLog.Field2 as DComando, StoricoLog.Field3 as Origine, Utenti.Nome as Utente, StoricoLog.IDLog as IDLog, StoricoLog.Data AS Data ";
                // LEFT JOIN keeps log rows whose Field1 matches no Utenti.Logon; for those rows
                // Utente is null.
                strSql += " FROM (StoricoLog LEFT JOIN Utenti on StoricoLog.Field1=Utenti.Logon) ";
                // A Tipo that matches no case adds no WHERE and behaves like "T", returning every
                // row.
                switch (Tipo)
                {

                    // "T" adds no filter: all log rows.
                    case "T":
                        break;
                    case "A":
                        // "A" keeps only the four LOGON_/LOGOFF_ identifiers.
                        strSql += " WHERE StoricoLog.Identificatore='LOGON_M' or StoricoLog.Identificatore='LOGOFF_M' or StoricoLog.Identificatore='LOGON_C' or StoricoLog.Identificatore='LOGOFF_C'";
                        break;
                    case "C":
                        strSql += " WHERE StoricoLog.Identificatore='CMD'";
                        break;
                    case "S":
                        // "S" is the exact complement of "A" plus "C": every row whose
                        // Identificatore is none of those five values.
                        strSql += " WHERE StoricoLog.Identificatore<>'LOGON_M' and StoricoLog.Identificatore<>'LOGOFF_M' and StoricoLog.Identificatore<>'LOGON_C' and StoricoLog.Identificatore<>'LOGOFF_C' and StoricoLog.Identificatore<>'CMD'";
                        break;

                }
                // Newest entries first.
                strSql += " ORDER BY StoricoLog.DATA desc ";
                DBCommand = new OleDbCommand(strSql, Conn);
                DBAdapter = new OleDbDataAdapter(DBCommand);
                DBAdapter.Fill(ds);

                DBCommand = null;
                DBAdapter = null;
                Conn.Close();
                Conn = null;
                // Assigned only after Fill succeeds, so a failure leaves the earlier DataSet
                // untouched.
                AnagraficaStoricoLog = ds;

                return true;

            }
            catch (Exception ex)
            {
                if (Conn != null) Conn.Close();
                // Loads the exception into the VB Err object so CaricaErrore can read its Number
                // and Description.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }

        }


        /// <summary>
        /// Loads raw StoricoLog rows, all columns, into AnagraficaStoricoLog; IDLog 0 means every
        /// row.
        /// </summary>
        public Boolean Carica(int IDLog)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand DBCommand;
            OleDbDataAdapter DBAdapter;
            DataSet ds;
            string strSql = "";
            MyModule MYM = new MyModule();

            try
            {

                AzzeraErrore();

                ds = new DataSet();

                MYM.ApriConnessione(ref Conn, "", "");

                strSql = "";
                strSql += " SELECT * FROM StoricoLOG ";
                // For example IDLog 12 gives " SELECT * FROM StoricoLOG  WHERE IDLog=12 ORDER BY
                // DATA desc ", while 0 skips the WHERE and returns the whole table.
                if (IDLog != 0)
                {
                    strSql = strSql + " WHERE IDLog=" + IDLog;
                }
                strSql += " ORDER BY DATA desc ";
                DBCommand = new OleDbCommand(strSql, Conn);
                DBAdapter = new OleDbDataAdapter(DBCommand);
                DBAdapter.Fill(ds);
                DBCommand = null;
                DBAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaStoricoLog = ds;

                return true;

            }
            catch (Exception ex)
            {
                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }

        }




        /// <summary>
        /// Writes UDTAnagraficaStoricoLog to the table: INSERT when no row has its IDLog, UPDATE of
        /// that row otherwise; the connection comes from MYM, not from the UDL argument.
        /// </summary>
        public Boolean Salva(string UDL)
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand DBCommand;
            OleDbDataAdapter DBAdapter;
            DataSet ds = new DataSet();
            string strSql;
            Boolean trovato = false;
            MyModule MYM = new MyModule();
            int NuovoIDLog = 0;

            try
            {

                AzzeraErrore();

                MYM.ApriConnessione(ref Conn, "", "");
                strSql = "";
                // Existence check on the struct's IDLog; the DataSet is used only for its row
                // count.
                strSql = "SELECT * FROM StoricoLOG WHERE IDLog=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDLog.ToString());

                DBCommand = new OleDbCommand(strSql, Conn);
                DBAdapter = new OleDbDataAdapter(DBCommand);
                DBAdapter.Fill(ds);

                // Any row at all counts as found; with IDLog unique this means 0 or 1.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    trovato = false;

                }

                else
                {

                    trovato = true;
                }

                DBCommand = null;
                DBAdapter = null;

                if (!(trovato))
                {


                    // An inserted row takes the ID returned by MYM.GetMaxID, not the struct's
                    // IDLog, and the struct is not updated with it, so the caller does not learn
                    // the new ID from this method.
                    NuovoIDLog = MYM.GetMaxID("StoricoLog", "IDLog");
                    strSql = "";
                    // The value list below must follow this column order exactly; the brackets
                    // around Field1 to Field5 are kept as written.
                    strSql += "INSERT INTO StoricoLog(IDLog, Data, IDRete, IDCentrale, Identificatore, IDGruppoTemplate, IDGruppoControllo, CodiceGruppo, IDControllo, CodiceControllo, TipoCentrale, [Field1], [Field2], [Field3], [Field4], [Field5]) values (";
                    strSql = strSql + MYM.SQLFormatIntVal(NuovoIDLog.ToString()) + ",";
                    strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Data) + ",";
                    strSql = strSql + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDRete.ToString()) + ",";
                    strSql = strSql + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDCentrale.ToString()) + ",";
                    strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Identificatore) + ",";
                    strSql = strSql + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDGruppoTemplate.ToString()) + ",";
                    strSql = strSql + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDGruppoControllo.ToString()) + ",";
                    strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.CodiceGruppo) + ",";
                    strSql = strSql + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDControllo.ToString()) + ",";
                    strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.CodiceControllo) + ",";
                    strSql = strSql + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.TipoCentrale.ToString()) + ",";
                    // A null FieldN is written as the literal '' rather than passed through
                    // SQLFormatTextVal, so null and empty are stored the same way.
                    if (UDTAnagraficaStoricoLog.Field1 != null)
                    {
                        strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field1) + ",";
                    }
                    else
                    {
                        strSql += "'',";
                    }

                    if (UDTAnagraficaStoricoLog.Field2 != null)
                    {
                       strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field2 ) + ",";
                    }
                    else
                    {
                        strSql += "'',";
                    }
                    if (UDTAnagraficaStoricoLog.Field3 != null)
                    {
                        strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field3 ) + ",";
                    }
                    else
                    {
                        strSql += "'',";
                    }
                    if (UDTAnagraficaStoricoLog.Field4 != null)
                    {
                        strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field4) + ",";
                    }
                    else
                    {
                        strSql += "'',";
                    }
                    if (UDTAnagraficaStoricoLog.Field5 != null)
                    {
                        // Field5 is last, so its branch closes the VALUES parenthesis instead of
                        // adding a comma.
                        strSql = strSql + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field5) + ")";
                    }
                    else
                    {
                        strSql += "'')";
                    }


                }
                else
                {
                    // The UPDATE never touches IDLog or Data, so an existing row keeps its
                    // original timestamp whatever the struct holds.
                    strSql = "";
                    strSql = strSql + "UPDATE StoricoLog set";
                    strSql = strSql + " IDRete=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDRete.ToString());
                    strSql = strSql + ", IDCentrale=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDCentrale.ToString());
                    strSql = strSql + ", Identificatore=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Identificatore);
                    strSql = strSql + ", IDGruppoTemplate=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDGruppoTemplate.ToString());
                    strSql = strSql + ", IDGruppoControllo=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDGruppoControllo.ToString());
                    strSql = strSql + ", CodiceGruppo=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.CodiceGruppo);
                    strSql = strSql + ", IDControllo=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDControllo.ToString());
                    strSql = strSql + ", CodiceControllo=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.CodiceControllo);
                    strSql = strSql + ", TipoCentrale=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.TipoCentrale.ToString());
                    if (UDTAnagraficaStoricoLog.Field1 != null)
                    {
                       strSql = strSql + ", [Field1]=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field1 );
                    }
                    else
                    {
                        strSql += ", [Field1]=''";
                    }

                    if (UDTAnagraficaStoricoLog.Field2 != null)
                    {
                        strSql = strSql + ", [Field2]=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field2);
                    }
                    else
                    {
                        strSql += ", [Field2]=''";
                    }

                    if (UDTAnagraficaStoricoLog.Field3 != null)
                    {
                        strSql = strSql + ", [Field3]=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field3);
                    }
                    else
                    {
                        strSql += ", [Field3]=''";
                    }

                    if (UDTAnagraficaStoricoLog.Field4 != null)
                    {
                        strSql = strSql + ", [Field4]=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field4);
                    }
                    else
                    {
                        strSql += ", [Field4]=''";
                    }

                    if (UDTAnagraficaStoricoLog.Field5 != null)
                    {
                        strSql = strSql + ", [Field5]=" + MYM.SQLFormatTextVal(UDTAnagraficaStoricoLog.Field5);
                    }
                    else
                    {
                        strSql += ", [Field5]=''";
                    }

                    // The WHERE uses the struct's IDLog, the same value the existence check found.
                    strSql = strSql + " where IDLog=" + MYM.SQLFormatIntVal(UDTAnagraficaStoricoLog.IDLog.ToString());
                }

                DBCommand = new OleDbCommand(strSql, Conn);
                // Runs whichever single statement was built above, INSERT or UPDATE.
                DBCommand.ExecuteNonQuery();
                DBCommand = null;
                ds = null;
                Conn.Close();
                UDTAnagraficaStoricoLog = mvarUDTAnagraficaStoricoLog;
                Conn = null;

                return true;

            }

            catch (Exception ex)
            {

                if (Conn != null) Conn.Close();
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                CaricaErrore();
                return false;
            }

        }


	    /// <summary>
	    /// Deletes the row with the given IDLog; the UDL argument is not read, and the connection
	    /// comes from MYM.
	    /// </summary>
	    public Boolean Elimina(string UDL, int IDLog)
	    {
		OleDbConnection Conn = new OleDbConnection() ; 
		OleDbCommand DBCommand ;
		MyModule MYM = new MyModule();
		string strSql = "";
		try
		{	

			AzzeraErrore() ;

			MYM.ApriConnessione(ref Conn, "", "");
			strSql = "";
			// A missing IDLog deletes nothing and still returns true, because ExecuteNonQuery does
			// not throw when it affects zero rows.
			strSql = strSql + "DELETE FROM StoricoLOG WHERE IDLog=" + MYM.SQLFormatIntVal(System.Convert.ToString(IDLog)) ;
			DBCommand = new OleDbCommand(strSql, Conn);
			DBCommand.ExecuteNonQuery();
			DBCommand = null;
			Conn.Close() ;
			return true;

		}

		catch 
		{

			// No CaricaErrore here, so on failure CodiceErrore stays 0 and MessaggioErrore stays
			// "" as reset by AzzeraErrore.
			return  false ;
		}
		

	    }


        /// <summary>
        /// Empties the StoricoLog table; it returns false on any exception without setting the
        /// error fields.
        /// </summary>
        public Boolean EliminaTutto()
        {
            OleDbConnection Conn = new OleDbConnection();
            OleDbCommand DBCommand;
            MyModule MYM = new MyModule();
            string strSql = "";
            try
            {

                AzzeraErrore();

                MYM.ApriConnessione(ref Conn, "", "");
                strSql = "";
                // No WHERE clause, so every row is removed.
                strSql += "DELETE FROM StoricoLOG ";
                DBCommand = new OleDbCommand(strSql, Conn);
                DBCommand.ExecuteNonQuery();
                DBCommand = null;
                Conn.Close();
                return true;

            }

            catch
            {

                return false;
            }


        }

        /// <summary>
        /// Clears the Err object if one was captured and resets the public error fields; called
        /// first in every public method.
        /// </summary>
        private void AzzeraErrore()
        {

            if ((Err != null))
            {
                Err.Clear();
            }

            CodiceErrore = 0;
            MessaggioErrore = "";
        }


        /// <summary>
        /// Copies Number and Description from the VB Err object into the public fields; it reports
        /// something useful only after SetProjectError has loaded the exception.
        /// </summary>
        private void CaricaErrore()
        {
            Err = Information.Err();

            if ((Err != null))
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;


            }

        }

    }
}
