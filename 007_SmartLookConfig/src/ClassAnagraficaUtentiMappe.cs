/*
 * Reads, saves and deletes rows of the UTENTIMAPPE table, which links a Logon and an IDMappa to a
 * Diritto value, over an OLE DB connection opened by MyModule.ApriConnessione. Carica fills the
 * AnagraficaUtentiMappe DataSet. Salva writes the values held in UDTAnagraficaUtentiMappe, so
 * callers fill that struct first. Elimina and EliminaUtente delete by key or by logon. Each of
 * these four methods first resets CodiceErrore and MessaggioErrore, and only Carica and Salva fill
 * them again on failure.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SmartLookConfig
{
	internal class ClassAnagraficaUtentiMappe
	{
		private DataSet mvarAnagraficaUtentiMappe;
		private string mvarUdl;
		/// <summary>
		/// Record that Salva reads its key and Diritto from.
		/// </summary>
		private ClassAnagraficaUtentiMappe.UDT_AnagraficaUtentiMappe mvarUDTAnagraficaUtentiMappe = new ClassAnagraficaUtentiMappe.UDT_AnagraficaUtentiMappe();
		
		//ERRORI
		private ErrObject Err;
		/// <summary>
		/// Zero after a reset; set from the VB Err object when Carica or Salva catch an exception.
		/// </summary>
		public long CodiceErrore;
		public string  MessaggioErrore;
		
		//*******************************************
		//********************************************
		//Gestione delle proprietà connesse Classe
		//********************************************
		//********************************************
		
		public string UDL {
			get
			{
				return mvarUdl;
			}
			set
			{
				mvarUdl = value;
			}
		}
		
		public UDT_AnagraficaUtentiMappe UDTAnagraficaUtentiMappe {
			get
			{
				return mvarUDTAnagraficaUtentiMappe;
			}
			set
			{
				mvarUDTAnagraficaUtentiMappe = value;
			}
		}
		
		
		
		
		public DataSet AnagraficaUtentiMappe {
			get
			{
				return mvarAnagraficaUtentiMappe;
			}
			set
			{
				mvarAnagraficaUtentiMappe = value;
			}
		}
		
		//********************************************
		//********************************************
		
		public struct UDT_AnagraficaUtentiMappe
		{
			
			public string  Logon;
			public int IDMappa;
			public string  Diritto;
		}
		
		
		
		
		/// <summary>
		/// Returns true only when at least one row was loaded, so false covers both an empty result
		/// and an error, which CodiceErrore tells apart. The DataSet is stored in
		/// AnagraficaUtentiMappe even when it is empty.
		/// </summary>
		public bool Carica(string Logon, int IDMappa)
		{
			
			OleDbConnection objCnn = new OleDbConnection();
			//carica il recordset
			OleDbCommand objCmd;
			
			//crea un adapter
			OleDbDataAdapter objDataAdapter;
			DataSet objDs;
			
			//stringa SQL
			string SQL = "";
			
			
			MyModule m = new MyModule();
			
			try
			{
				//inizializza errore
				AzzeraErrore();
				
				objDs = new DataSet();
				
				//APRIAMO DATABASE
				m.ApriConnessione(ref objCnn);
				
				//COSTRUISCE SQL
				SQL = "";
				SQL += " SELECT * FROM UTENTIMAPPE WHERE";
				
				//testo
				if (!(Logon == ""))
				{
					SQL = SQL + " Logon=?  AND";
				}
				
				// Both filters hang on Logon being non-empty, so IDMappa is filtered only together
				// with Logon.
				if (!(Logon == ""))
				{
					SQL = SQL + " IDMappa=?  AND";
				}
				
				// Drops the last five characters. With filters that is the trailing "  AND"; with
				// an empty Logon it is "WHERE", leaving " SELECT * FROM UTENTIMAPPE " so every row
				// is returned.
				SQL = SQL.Substring(0, SQL.Length - 5);
				
				SQL += " ORDER BY Logon";
				
				//apre cursore
				objCmd = new OleDbCommand(SQL, objCnn);
				
				if (!(Logon == ""))
				{
					// OLE DB binds ? markers by position, not by name, so parameters must be added
					// in the order of the markers in the SQL.
					objCmd.Parameters.AddWithValue("@Logon", (object)Logon ?? System.DBNull.Value);
					objCmd.Parameters.AddWithValue("@IDMappa", IDMappa);
				}
				
				objDataAdapter = new OleDbDataAdapter(objCmd);
				
				//mappa il recordset nel dataset
				objDataAdapter.Fill(objDs);
				
				//chiudiamo
				objCmd = null;
				objDataAdapter = null;
				
				objCnn.Close();
				objCnn = null;
				
				AnagraficaUtentiMappe = objDs;
				
				if (objDs.Tables[0].Rows.Count == 0)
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
				
				if (objCnn != null) objCnn.Close();
				// Registers the exception with the VB runtime so that CaricaErrore can read its
				// number and description through Information.Err.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		
		
		
		/// <summary>
		/// Saves the row keyed by Logon and IDMappa: a lookup SELECT decides between an INSERT of
		/// the whole record and an UPDATE of Diritto alone.
		/// </summary>
		public bool Salva(string UDL)
		{
			
			OleDbConnection objCnn = new OleDbConnection();
			
			//carica il recordset
			OleDbCommand objCmd;
			
			//crea un adapter
			OleDbDataAdapter objDataAdapter;
			DataSet objDs = new DataSet();
			
			//SQL
			string SQL;
			bool bolInserisci = false;
			
			MyModule m = new MyModule();
			
			try
			{
				//inizializza errore
				AzzeraErrore();
				
				//APRIAMO DATABASE
				m.ApriConnessione(ref objCnn);
				
				//costruisce SQL di verifica esistenza dati
				SQL = "";
				SQL = "SELECT * FROM UTENTIMappe WHERE Logon=? AND IDMappa=?";
				
				//apre cursore
				objCmd = new OleDbCommand(SQL, objCnn);
				objCmd.Parameters.AddWithValue("@Logon", UDTAnagraficaUtentiMappe.Logon.ToString());
				objCmd.Parameters.AddWithValue("@IDMappa", UDTAnagraficaUtentiMappe.IDMappa);
				
				objDataAdapter = new OleDbDataAdapter(objCmd);
				
				//mappa il recordset nel dataset
				objDataAdapter.Fill(objDs);
				
				// bolInserisci ends up true when the row already exists, which selects the UPDATE
				// branch below.
				if (objDs.Tables[0].Rows.Count == 0)
				{
					bolInserisci = false;
				}
				else
				{
					bolInserisci = true;
				}
				
				//chiudiamo
				objCmd = null;
				objDataAdapter = null;
				
				
				
				if (bolInserisci == false)
				{
					
					//CASO INSERIMENTO NUOVO
					
					//COSTRUISCE SQL
					SQL = "";
					SQL += "INSERT INTO UTENTIMappe([Logon], IDMappa, Diritto) values (";
					SQL = SQL + "?,";
					SQL = SQL + "?,";
					SQL = SQL + "?)";
				}
				else
				{
					//CASO AGGIORNAMENTO
					SQL = "";
					SQL = SQL + "UPDATE UTENTIMappe set Diritto=?";
					SQL = SQL + " where [Logon]=?";
                    SQL = SQL + " AND IDMappa=?";
				}
				
				//apre recordset
				objCmd = new OleDbCommand(SQL,objCnn);
				
				if (bolInserisci == false)
				{
					// A null Logon or Diritto is sent as DBNull.Value.
					objCmd.Parameters.AddWithValue("@Logon", (object)UDTAnagraficaUtentiMappe.Logon ?? System.DBNull.Value);
					objCmd.Parameters.AddWithValue("@IDMappa", UDTAnagraficaUtentiMappe.IDMappa);
					objCmd.Parameters.AddWithValue("@Diritto", (object)UDTAnagraficaUtentiMappe.Diritto ?? System.DBNull.Value);
				}
				else
				{
					// Diritto comes first because the UPDATE text puts its marker before the two
					// key markers.
					objCmd.Parameters.AddWithValue("@Diritto", (object)UDTAnagraficaUtentiMappe.Diritto ?? System.DBNull.Value);
					objCmd.Parameters.AddWithValue("@Logon", (object)UDTAnagraficaUtentiMappe.Logon ?? System.DBNull.Value);
					objCmd.Parameters.AddWithValue("@IDMappa", UDTAnagraficaUtentiMappe.IDMappa);
				}
				
				//ESEGUE
				objCmd.ExecuteNonQuery();
				
				objCmd = null;
				objDs = null;
				
				objCnn.Close();
				
				UDTAnagraficaUtentiMappe = mvarUDTAnagraficaUtentiMappe;
				
				objCnn = null;
				
				
				return true;
			}
			catch (System.Exception ex)
			{
				
				if (objCnn != null) objCnn.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Deletes the single mapping for Logon and IDMappa and returns true even when no row
		/// matched. Errors are swallowed without filling CodiceErrore, which keeps the zero set by
		/// AzzeraErrore.
		/// </summary>
		public bool Elimina(string Logon, int IDMappa)
		{
			
			OleDbConnection objCnn = new OleDbConnection();
			
			//carica il recordset
			OleDbCommand objCmd;
			
			MyModule m = new MyModule();
			
			//stringa SQL
			string SQL = "";
			
			try
			{
				//inizializza errore
				AzzeraErrore();
				
				//APRIAMO DATABASE
				m.ApriConnessione(ref objCnn);
				
				
				//costruisce SQL
				SQL = "";
				SQL = "DELETE FROM UtentiMappe WHERE Logon=? AND IDMappa=?";
				
				
				//apre cursore
				objCmd = new OleDbCommand(SQL, objCnn);
				objCmd.Parameters.AddWithValue("@Logon", (object)Logon ?? System.DBNull.Value);
				objCmd.Parameters.AddWithValue("@IDMappa", IDMappa);
				
				//ESEGUE
				objCmd.ExecuteNonQuery();
				
				
				//chiudiamo
				objCmd = null;
				
				
				//CHIUDE CONNESSIONE
				objCnn.Close();
				objCnn = null;
				
				
				return true;
			}
			catch
			{
				
				return false;
			}
			
		}
		
		/// <summary>
		/// Removes every map mapping of one logon; errors are handled as in Elimina.
		/// </summary>
		public bool EliminaUtente(string Logon)
		{
			
			OleDbConnection objCnn = new OleDbConnection();
			
			//carica il recordset
			OleDbCommand objCmd;
			
			MyModule m = new MyModule();
			
			//stringa SQL
			string SQL = "";
			try
			{
				//inizializza errore
				AzzeraErrore();
				
				//APRIAMO DATABASE
				m.ApriConnessione(ref objCnn);
				
				
				//costruisce SQL
				SQL = "";
				SQL = SQL + "DELETE FROM UtentiMappe WHERE Logon=?" ;
				
				//apre cursore
				objCmd = new OleDbCommand(SQL,objCnn);
				objCmd.Parameters.AddWithValue("@Logon", (object)Logon ?? System.DBNull.Value);
				
				//ESEGUE
				objCmd.ExecuteNonQuery();
				
				
				//chiudiamo
				objCmd = null;
				
				
				//CHIUDE CONNESSIONE
				objCnn.Close();
				
				return true;
			}
			catch
			{
				
				return false;
			}
			
		}
		
		
		private void AzzeraErrore()
		{
			
			//Err
			if (!(Err == null))
			{
				Err.Clear();
			}
			
			CodiceErrore = 0;
			MessaggioErrore = "";
		}
		
		/// <summary>
		/// Copies Number and Description from the error registered by SetProjectError, so it must
		/// run after that call.
		/// </summary>
		private void CaricaErrore()
		{
			
			//Err
			Err = Information.Err();
			if (!(Err == null))
			{
				CodiceErrore = Err.Number;
				MessaggioErrore = Err.Description;
			}
		}
	}
}
