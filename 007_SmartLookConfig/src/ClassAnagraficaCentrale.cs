/*
 * Reads, writes and deletes rows of the CENTRALI table through OleDb, with MyModule opening the
 * connection, formatting SQL values, allocating new IDs and encrypting or decrypting the PIN
 * column. The Carica methods fill a DataSet, replace each stored PIN with its decrypted text and
 * publish the result through AnagraficaCentrale. Salva works the other way: it takes the single
 * record held in UDTAnagraficaCentrale and encrypts its PIN before an INSERT or UPDATE. The data
 * methods reset the error fields with AzzeraErrore. Most of them return false on failure after
 * CaricaErrore copies the Visual Basic Err number and description into CodiceErrore and
 * MessaggioErrore, so callers read those fields after a false result.
 */
using System;
using Microsoft.VisualBasic;

namespace SmartLookConfig
{
	public class ClassAnagraficaCentrale
	{
		private System.Data.DataSet mvarAnagraficaCentrale;
		private string mvarUdl;


		/// <summary>
		/// Backing record for Salva. Salva writes a newly assigned IDCentrale straight into this
		/// field, because the property returns a copy of the struct.
		/// </summary>
		private UDT_AnagraficaCentrale mvarUDTAnagraficaCentrale;
		/// <summary>
		/// Indirizzo, IDRete and Tipo are held as strings, but Salva passes them through
		/// SQLFormatIntVal, so they are expected to hold integer text. Pin holds plain text and is
		/// encrypted only when saved.
		/// </summary>
		public struct UDT_AnagraficaCentrale
		{
			public int IDCentrale;
			public string Descrizione;
			public string Indirizzo;
			public string IDRete;
			public string Tipo;
			public string Pin;
			public bool Pin_Richiesta;
		}


		/// <summary>
		/// Visual Basic error object captured by CaricaErrore. It stays null until the first
		/// failure, which is why AzzeraErrore checks it before calling Clear.
		/// </summary>
		private Microsoft.VisualBasic.ErrObject Err;
		public long CodiceErrore;
		public string MessaggioErrore;

		public string UDL
		{
			get {return mvarUdl;}
			set {mvarUdl = value;}
		}

		public UDT_AnagraficaCentrale UDTAnagraficaCentrale
		{
			get{return mvarUDTAnagraficaCentrale;}
			set{mvarUDTAnagraficaCentrale = value;}
		}

		/// <summary>
		/// Set by Carica, CaricaAntifurto, CaricaCentraliRete and Carica1 only after their query
		/// and PIN decoding finish, with the PIN column already decrypted. A load that throws
		/// leaves the previous DataSet in place.
		/// </summary>
		public System.Data.DataSet AnagraficaCentrale
		{
			get{return mvarAnagraficaCentrale;}
			set{mvarAnagraficaCentrale = value;}
		}



		
		/// <summary>
		/// Loads one panel, or every panel when IDCentrale is 0, ordered by TIPO then IDCENTRALE.
		/// </summary>
		public bool Carica(int IDCentrale)
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			System.Data.OleDb.OleDbDataAdapter myDataAdapter;
			System.Data.DataSet rshLocal;
			string stringa_Sql = "";
			MyModule funzioni_moduli = new MyModule();
			int ii;

			try
			{
				AzzeraErrore();
				rshLocal = new System.Data.DataSet();

				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				stringa_Sql = "";
				stringa_Sql = stringa_Sql + " SELECT * FROM CENTRALI WHERE";
				if (IDCentrale != 0)
				{
					stringa_Sql = stringa_Sql + " IDCentrale=" + IDCentrale + "   AND";
				}
				// The last 6 characters are always cut. With IDCentrale 5, the text " WHERE
				// IDCentrale=5   AND" loses "   AND" and keeps the single filter. With 0, the text
				// ends in " WHERE", which is removed, so no filter remains.
				stringa_Sql = stringa_Sql.Substring(0, stringa_Sql.Length - 6);
				stringa_Sql = stringa_Sql + " ORDER BY TIPO, IDCENTRALE";

				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(oleCmdLocal);
				// Fill creates Tables[0] from the query's schema even when no row matches, which
				// the decrypt loop below relies on.
				myDataAdapter.Fill(rshLocal);
				oleCmdLocal = null;
				myDataAdapter = null;
				oleCnnLocal.Close();
				oleCnnLocal = null;

				//DECODIFICO TUTTI I PIN
				for (ii = 0; ii < rshLocal.Tables[0].Rows.Count; ii++)
				{
					// Overwrites the PIN column in memory with its decrypted text. The database
					// keeps the encrypted value, and Salva encrypts again before writing.
					rshLocal.Tables[0].Rows[ii]["PIN"] = funzioni_moduli.DecryptString(rshLocal.Tables[0].Rows[ii]["PIN"].ToString());
				}

				AnagraficaCentrale = rshLocal;

				return true;
			}
			catch (Exception ex)
			{
				// The null check matters because the decrypt loop runs after oleCnnLocal has
				// already been set to null.
				if (oleCnnLocal != null) oleCnnLocal.Close();
				// SetProjectError loads ex into the Visual Basic Err object, so that CaricaErrore
				// can read its number and description.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}


		/// <summary>
		/// Loads only panels whose Tipo is 5, 6 or 7, ordered by IDCENTRALE, with no ID filter.
		/// </summary>
		public bool CaricaAntifurto()
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			System.Data.OleDb.OleDbDataAdapter myDataAdapter;
			System.Data.DataSet rshLocal;
			string stringa_Sql = "";
			MyModule funzioni_moduli = new MyModule();


			try
			{
				AzzeraErrore();
				rshLocal = new System.Data.DataSet();

				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				stringa_Sql = "";
				stringa_Sql = stringa_Sql + " SELECT * FROM CENTRALI WHERE ";
				stringa_Sql = stringa_Sql + " Tipo in (5,6,7) ";
				stringa_Sql = stringa_Sql + " ORDER BY IDCENTRALE";

				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(oleCmdLocal);
				myDataAdapter.Fill(rshLocal);
				oleCmdLocal = null;
				myDataAdapter = null;
				oleCnnLocal.Close();
				oleCnnLocal = null;

				//DECODIFICO TUTTI I PIN
				for (int ii = 0; ii < rshLocal.Tables[0].Rows.Count; ii++)
				{
					rshLocal.Tables[0].Rows[ii]["PIN"] = funzioni_moduli.DecryptString(rshLocal.Tables[0].Rows[ii]["PIN"].ToString());
				}

				AnagraficaCentrale = rshLocal;

				return true;
			}
			catch (Exception ex)
			{
				if (oleCnnLocal != null) oleCnnLocal.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}


		/// <summary>
		/// Same pattern as Carica but filtered on IDRete. IDRete 0 drops the filter through the
		/// same 6-character trim and returns every panel.
		/// </summary>
		public bool CaricaCentraliRete(int IDRete)
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			System.Data.OleDb.OleDbDataAdapter myDataAdapter;
			System.Data.DataSet rshLocal;
			string stringa_Sql = "";
			MyModule funzioni_moduli = new MyModule();
			int ii;

			try
			{
				AzzeraErrore();
				rshLocal = new System.Data.DataSet();

				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				stringa_Sql = "";
				stringa_Sql = stringa_Sql + " SELECT * FROM CENTRALI WHERE";
				if (IDRete != 0)
				{
					stringa_Sql = stringa_Sql + " IDRete=" + IDRete + "   AND";
				}
				stringa_Sql = stringa_Sql.Substring(0, stringa_Sql.Length - 6);
				stringa_Sql = stringa_Sql + " ORDER BY IDCENTRALE";

				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(oleCmdLocal);
				myDataAdapter.Fill(rshLocal);
				oleCmdLocal = null;
				myDataAdapter = null;
				oleCnnLocal.Close();
				oleCnnLocal = null;

				//DECODIFICO TUTTI I PIN
				for (ii = 0; ii < rshLocal.Tables[0].Rows.Count; ii++)
				{
					rshLocal.Tables[0].Rows[ii]["PIN"] = funzioni_moduli.DecryptString(rshLocal.Tables[0].Rows[ii]["PIN"].ToString());
				}

				AnagraficaCentrale = rshLocal;

				return true;
			}
			catch (Exception ex)
			{
				if (oleCnnLocal != null) oleCnnLocal.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}

		
		
		/// <summary>
		/// Upsert keyed on UDTAnagraficaCentrale.IDCentrale: a lookup decides between an INSERT
		/// with an ID from GetMaxID and an UPDATE of the existing row.
		/// </summary>
		public bool Salva()
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			System.Data.OleDb.OleDbDataAdapter myDataAdapter;
			System.Data.DataSet rshLocal = new System.Data.DataSet();
			string stringa_Sql;
			bool IsExist = false;
			MyModule funzioni_moduli = new MyModule();
			int IDRiferimento = 0;

			try
			{
				AzzeraErrore();
				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				stringa_Sql = "";
				stringa_Sql = "SELECT * FROM CENTRALI WHERE IDCentrale=" + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.IDCentrale.ToString());
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				myDataAdapter = new System.Data.OleDb.OleDbDataAdapter(oleCmdLocal);
				myDataAdapter.Fill(rshLocal);

				// Any IDCentrale with no matching row leads to the INSERT branch, which ignores
				// the supplied ID and uses the one from GetMaxID.
				if (rshLocal.Tables[0].Rows.Count == 0)
				{
					IsExist = false;
				}
				else
				{
					IsExist = true;
				}
				oleCmdLocal = null;
				myDataAdapter = null;

				if ((!IsExist))
				{
					IDRiferimento = funzioni_moduli.GetMaxID("CENTRALI", "IDCentrale");
					stringa_Sql = "";
					stringa_Sql = stringa_Sql + "INSERT INTO CENTRALI(IDCentrale, Descrizione, Indirizzo, IDRete, Tipo, Pin, Pin_Richiesta) values (";
					stringa_Sql = stringa_Sql + funzioni_moduli.SQLFormatIntVal(IDRiferimento.ToString()) + ",";
					stringa_Sql = stringa_Sql + funzioni_moduli.SQLFormatTextVal(UDTAnagraficaCentrale.Descrizione) + ",";
					stringa_Sql = stringa_Sql + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.Indirizzo) + ",";
					stringa_Sql = stringa_Sql + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.IDRete) + ",";
					stringa_Sql = stringa_Sql + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.Tipo) + ",";
					stringa_Sql = stringa_Sql + funzioni_moduli.SQLFormatTextVal(funzioni_moduli.EncryptString(UDTAnagraficaCentrale.Pin.ToString())) + ",";
					// Concatenating a bool into the string writes its ToString text, True or
					// False, directly into the SQL.
					stringa_Sql = stringa_Sql + UDTAnagraficaCentrale.Pin_Richiesta + ")";

					// Writing through the field rather than the property is what lets the caller
					// see the assigned ID, since the property getter returns a copy.
					mvarUDTAnagraficaCentrale.IDCentrale = IDRiferimento;
				}
				else
				{
					stringa_Sql = "";
					stringa_Sql = stringa_Sql + "UPDATE CENTRALI set Descrizione=" + funzioni_moduli.SQLFormatTextVal(UDTAnagraficaCentrale.Descrizione) + "";
					stringa_Sql = stringa_Sql + ", Indirizzo=" + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.Indirizzo) + "";
					stringa_Sql = stringa_Sql + ", IDRete=" + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.IDRete) + "";
					stringa_Sql = stringa_Sql + ", Tipo=" + funzioni_moduli.SQLFormatIntVal(UDTAnagraficaCentrale.Tipo) + "";
					stringa_Sql = stringa_Sql + ", Pin=" + funzioni_moduli.SQLFormatTextVal(funzioni_moduli.EncryptString(UDTAnagraficaCentrale.Pin.ToString())) + "";
					stringa_Sql = stringa_Sql + ", Pin_Richiesta=" + UDTAnagraficaCentrale.Pin_Richiesta;
					// The WHERE uses the raw integer ID, the same one the lookup above found.
					stringa_Sql = stringa_Sql + " where IDCentrale=" + UDTAnagraficaCentrale.IDCentrale;
				}

				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();

				oleCmdLocal = null;
				rshLocal = null;
				oleCnnLocal.Close();
				UDTAnagraficaCentrale = mvarUDTAnagraficaCentrale;
				oleCnnLocal = null;

				return true;
			}
			catch (Exception ex)
			{
				if (oleCnnLocal != null) oleCnnLocal.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}


		/// <summary>
		/// Removes only the CENTRALI row.
		/// </summary>
		public bool Elimina(int IDCentrale)
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			MyModule funzioni_moduli = new MyModule();

			string stringa_Sql = "";

			try
			{
				AzzeraErrore();
				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				stringa_Sql = "";
				// EliminaCentraleDaTutto is the variant that also clears Log, OGGETTI,
				// RIGHECENTRALI and LINKMAPPE rows.
				stringa_Sql = stringa_Sql + "DELETE FROM CENTRALI WHERE IDCentrale=" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDCentrale));

				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();
				oleCmdLocal = null;

				oleCnnLocal.Close();
				return true;
			}
			catch (Exception ex)
			{
				if (oleCnnLocal != null) oleCnnLocal.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}


		/// <summary>
		/// Deletes the panel's rows from Log, OGGETTI, RIGHECENTRALI and LINKMAPPE, then its
		/// CENTRALI row. These run as separate commands on one connection, so an exception partway
		/// leaves the earlier deletes applied.
		/// </summary>
		public bool EliminaCentraleDaTutto(int IDCentrale)
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			MyModule funzioni_moduli = new MyModule();

			string stringa_Sql = "";

			try
			{
				AzzeraErrore();
				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				//Log
				stringa_Sql = "";
				stringa_Sql = stringa_Sql + "DELETE FROM Log WHERE IDCentrale=" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDCentrale));
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();

				//Oggetti
				stringa_Sql = "";
				stringa_Sql = stringa_Sql + "DELETE FROM OGGETTI WHERE IDCentrale=" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDCentrale));
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();

				//Righe centrali
				stringa_Sql = "";
				stringa_Sql = stringa_Sql + "DELETE FROM RIGHECENTRALI WHERE IDCentrale=" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDCentrale));
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();

				//Link mappe
				stringa_Sql = "";
				// CMD_IDCentrale is compared with a quoted text value, while the other tables are
				// compared with a number.
				stringa_Sql = stringa_Sql + "DELETE FROM LINKMAPPE WHERE CMD_IDCentrale='" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDCentrale)) + "'";
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();

				//Centrale
				stringa_Sql = "";
				stringa_Sql = stringa_Sql + "DELETE FROM CENTRALI WHERE IDCentrale=" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDCentrale));
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();
				oleCmdLocal = null;

				oleCnnLocal.Close();
				return true;
			}
			catch
			{
				// This catch records nothing, so CodiceErrore and MessaggioErrore stay as
				// AzzeraErrore reset them.
				return false;
			}
		}
		
		
		/// <summary>
		/// Removes every CENTRALI row of a network. As in EliminaCentraleDaTutto, a failure returns
		/// false without filling CodiceErrore.
		/// </summary>
		public bool EliminaCentraliRete(int IDRete)
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand oleCmdLocal;
			MyModule funzioni_moduli = new MyModule();

			string stringa_Sql = "";

			try
			{
				AzzeraErrore();
				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");

				stringa_Sql = "";
				stringa_Sql = stringa_Sql + "DELETE FROM CENTRALI WHERE IDRete=" + funzioni_moduli.SQLFormatIntVal(Convert.ToString(IDRete));
				
				oleCmdLocal = new System.Data.OleDb.OleDbCommand(stringa_Sql, oleCnnLocal);
				oleCmdLocal.ExecuteNonQuery();
				oleCmdLocal = null;
				
				oleCnnLocal.Close();
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Loads one panel with its network description (DescRete) and the PIN decrypted, for the
		/// Monitor's commands. Returns false when the panel is not found.
		/// </summary>
		public bool Carica1(int IDCentrale)
		{
			System.Data.OleDb.OleDbConnection oleCnnLocal = new System.Data.OleDb.OleDbConnection();
			System.Data.DataSet rshLocal = new System.Data.DataSet();
			MyModule funzioni_moduli = new MyModule();

			try
			{
				AzzeraErrore();
				funzioni_moduli.ApriConnessione(ref oleCnnLocal, "", "");
				// The LEFT JOIN keeps a panel whose IDRete matches no RETI row, with DescRete
				// null. The ID is bound as an OleDb positional parameter.
				System.Data.OleDb.OleDbCommand oleCmdLocal = new System.Data.OleDb.OleDbCommand("SELECT CENTRALI.*, RETI.Descrizione AS DescRete FROM (CENTRALI LEFT JOIN RETI ON CENTRALI.IDRete=RETI.IDRete) WHERE CENTRALI.IDCentrale=?", oleCnnLocal);
				oleCmdLocal.Parameters.AddWithValue("?", IDCentrale);
				new System.Data.OleDb.OleDbDataAdapter(oleCmdLocal).Fill(rshLocal);
				oleCnnLocal.Close();
				foreach (System.Data.DataRow Riga in rshLocal.Tables[0].Rows)
				{
					Riga["PIN"] = funzioni_moduli.DecryptString(Riga["PIN"].ToString());
				}
				AnagraficaCentrale = rshLocal;
				// AnagraficaCentrale is replaced even when empty, so after a false result for a
				// missing panel it holds an empty table.
				return rshLocal.Tables[0].Rows.Count > 0;
			}
			catch (Exception ex)
			{
				if (oleCnnLocal != null) oleCnnLocal.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}

		/// <summary>
		/// Description of the panel, "" when it is not found.
		/// </summary>
		public string CaricaDescrizione(string IDCentrale)
		{
			// Convert.ToInt32 runs outside Carica1's try block: non-numeric text throws to the
			// caller, while a null string becomes 0. Rows[0] is read only when Carica1 found a
			// row.
			return Carica1(Convert.ToInt32(IDCentrale)) ? AnagraficaCentrale.Tables[0].Rows[0]["Descrizione"].ToString() : "";
		}
		
		/// <summary>
		/// Called at the start of each data method, so that a code from an earlier call is not
		/// mistaken for a new failure.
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

		private void CaricaErrore()
		{
			// Information.Err returns the object that SetProjectError filled in the catch block.
			Err = Information.Err();
			if ((Err != null))
			{
				CodiceErrore = Err.Number;
				MessaggioErrore = Err.Description;
			}
		}

	}
}
