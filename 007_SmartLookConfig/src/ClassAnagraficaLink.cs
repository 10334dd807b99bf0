/*
 * Reads and writes rows of the LINKMAPPE table through OleDb. Each public method opens its own
 * connection with MyModule.ApriConnessione and closes it before returning. Query results are
 * stored in the AnagraficaLink DataSet, while writes take their values from the UDTAnagraficaLink
 * struct, so a caller fills that struct before calling Salva or one of the Modifica methods. Salva
 * inserts or updates depending on whether the struct's IDLink already exists, and each Modifica
 * method rewrites its own group of columns of one existing row. Most methods report failure by
 * returning false (or "0") and leaving the details in CodiceErrore and MessaggioErrore.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;


namespace SmartLookConfig
{
	internal class ClassAnagraficaLink
	{
		/// <summary>
		/// Result of the last successful Carica or CaricaMappaFiglia; table 0 holds the selected
		/// LINKMAPPE rows, and a failed load leaves the previous DataSet in place.
		/// </summary>
		private DataSet mvarAnagraficaLink;
		
		private string mvarUdl;
		
		/// <summary>
		/// Backing field for UDTAnagraficaLink; Salva writes the newly assigned IDLink here
		/// directly because the property returns a copy of the struct.
		/// </summary>
		private ClassAnagraficaLink.UDT_AnagraficaLink mvarUDTAnagraficaLink;
		
		/// <summary>
		/// One LINKMAPPE row in memory, with field names matching the column names used in the SQL
		/// built below.
		/// </summary>
		public struct UDT_AnagraficaLink
		{
			public int IDLink;
			public int IDMappaP;
			public int IDMappaF;
			/// <summary>
			/// Size and position are held as strings and pass through ImpostaFormatoFloatSave1
			/// whenever they are written to the database.
			/// </summary>
			public string DimW;
			public string DimH;
			public string PosX;
			public string PosY;
			public string Tipo;
			public string Descrizione;
			/// <summary>
			/// Written only by Salva's insert; no update statement in this class touches
			/// CMD_IDMacro.
			/// </summary>
			public int CMD_IDMacro;
			public string CMD_IDCentrale;
			public string CMD_IndCentrale;
			public string CMD_IDTemplate;
			public string CMD_Address;
			public string CMD_GrpComando;
			public string CMD_Comando;
			public string Color1;
			public string Color2;
			public string Color3;
			public string Color4;
			public string Color5;
			public string Color6;
			public string Color7;
			public string Color8;
			public string Color9;
			public string Color10;
			/// <summary>
			/// The Attr columns are written only by ModificaLayoutComando, since Salva's insert and
			/// update both leave them out.
			/// </summary>
			public string Attr1;
			public string Attr2;
			public string Attr3;
			public string Attr4;
			public string Attr5;
			public string Attr6;
			public string Attr7;
			public string Attr8;
			public string Attr9;
			public string Attr10;
		}
		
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
		
		/// <summary>
		/// Being a struct, this returns a copy: to change one field a caller must take the value,
		/// modify it and assign the whole struct back.
		/// </summary>
		public ClassAnagraficaLink.UDT_AnagraficaLink UDTAnagraficaLink
		{
			get
			{
				return mvarUDTAnagraficaLink;
			}
			set
			{
				mvarUDTAnagraficaLink = value;
			}
		}
		
		public DataSet AnagraficaLink
		{
			get
			{
				return mvarAnagraficaLink;
			}
			set
			{
				mvarAnagraficaLink = value;
			}
		}
		
		/// <summary>
		/// With IDLink 0 no WHERE clause is added, so every LINKMAPPE row is loaded; any other
		/// value loads at most the matching row.
		/// </summary>
		public bool Carica(int IDLink)
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			System.Data.OleDb.OleDbDataAdapter ObjDataAdapter;
			System.Data.DataSet DsTmp;
			string StrSql = "";
			
			MyModule Modulo = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				DsTmp = new DataSet();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + " SELECT ";
				StrSql = StrSql + " * ";
				StrSql = StrSql + " FROM LINKMAPPE ";
				if (IDLink != 0) {
					StrSql = StrSql + " WHERE IDLink = " + IDLink;
				}
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				
				ObjDataAdapter = new System.Data.OleDb.OleDbDataAdapter( ObjCommand);
				
				ObjDataAdapter.Fill(DsTmp);
				
				ObjCommand = null;
				ObjDataAdapter = null;
				
				Connessione.Close();
				Connessione = null;
				
				// Only reached after Fill succeeds, so on an exception AnagraficaLink keeps its
				// earlier contents.
				AnagraficaLink = DsTmp;
				
				return true;
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				// SetProjectError must run before CaricaErrore so that Information.Err() reflects
				// this exception.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Returns the IDMappaF of the link whose IDLink matches, as a string, and also replaces
		/// AnagraficaLink with the query result.
		/// </summary>
		public string CaricaMappaFiglia(string IDLink)
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			System.Data.OleDb.OleDbDataAdapter ObjDataAdapter;
			System.Data.DataSet DsTmp;
			string StrSql = "";
			
			MyModule Modulo = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				DsTmp = new DataSet();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + " SELECT ";
				StrSql = StrSql + " * ";
				StrSql = StrSql + " FROM LINKMAPPE ";
				// OleDb parameters are positional: the "?" placeholder is bound by order, not by
				// the name given to AddWithValue.
				StrSql = StrSql + " WHERE IDLink = ?";
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjCommand.Parameters.AddWithValue("?", IDLink);
				
				ObjDataAdapter = new System.Data.OleDb.OleDbDataAdapter( ObjCommand);
				
				ObjDataAdapter.Fill(DsTmp);
				
				ObjCommand = null;
				ObjDataAdapter = null;
				
				Connessione.Close();
				Connessione = null;
				
				AnagraficaLink = DsTmp;
				
				// When no row matches, Rows[0] throws, so the catch block returns "0" and records
				// an error; "0" therefore means both "not found" and "failed".
				return DsTmp.Tables[0].Rows[0]["IDMappaF"].ToString();
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return "0";
			}
		}
		
		/// <summary>
		/// Inserts a new row when no row has UDTAnagraficaLink.IDLink, otherwise updates the
		/// existing one; for example, a struct with IDLink 0 and no row 0 in the table leads to an
		/// insert under a new ID.
		/// </summary>
		public bool Salva(string UDL)
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			System.Data.OleDb.OleDbDataAdapter ObjDataAdapter;
			System.Data.DataSet DsTmp = new DataSet();
			
			string StrSql;
			
			bool bTrovato = false;
			
			MyModule Modulo = new MyModule();
			
			int lNewID = 0;
			
			
			try
			{
				AzzeraErrore();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + "SELECT * FROM LINKMAPPE WHERE IDLink=" + Modulo.SQLFormatIntVal(Convert.ToString(UDTAnagraficaLink.IDLink));
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjDataAdapter = new System.Data.OleDb.OleDbDataAdapter( ObjCommand);
				ObjDataAdapter.Fill(DsTmp);
				
				// The lookup only decides between insert and update; its rows are not used
				// further.
				if (DsTmp.Tables[0].Rows.Count == 0)
				{
					bTrovato = false;
				}
				else
				{
					bTrovato = true;
				}
				
				ObjCommand = null;
				ObjDataAdapter = null;
				
				
				if (!bTrovato)
				{
					// The new key comes from MyModule.GetMaxID over the IDLink column rather than
					// from the database, and it is used as-is for the insert.
					lNewID = Modulo.GetMaxID("LINKMAPPE", "IDLink");
					
					//inserimento
					StrSql = "";
					StrSql = StrSql + "INSERT INTO LINKMAPPE(";
					StrSql = StrSql + "IDLink, ";
					StrSql = StrSql + "IDMappaP, ";
					StrSql = StrSql + "IDMappaF, ";
					StrSql = StrSql + "DimW, ";
					StrSql = StrSql + "DimH, ";
					StrSql = StrSql + "PosX, ";
					StrSql = StrSql + "PosY, ";
					StrSql = StrSql + "Color1, ";
					StrSql = StrSql + "Color2, ";
					StrSql = StrSql + "Color3, ";
					StrSql = StrSql + "Color4, ";
					StrSql = StrSql + "Color5, ";
					StrSql = StrSql + "Color6, ";
					StrSql = StrSql + "Color7, ";
					StrSql = StrSql + "Color8, ";
					StrSql = StrSql + "Color9, ";
					StrSql = StrSql + "Color10, ";
					StrSql = StrSql + "Tipo, ";
					StrSql = StrSql + "Descrizione, ";
					StrSql = StrSql + "CMD_IDMacro, ";
					StrSql = StrSql + "CMD_IDCentrale, ";
					StrSql = StrSql + "CMD_IndCentrale, ";
					StrSql = StrSql + "CMD_IDTemplate, ";
					StrSql = StrSql + "CMD_Address, ";
					StrSql = StrSql + "CMD_GrpComando, ";
					StrSql = StrSql + "CMD_Comando";
					StrSql = StrSql + ") ";
					StrSql = StrSql + "values (";
					StrSql = StrSql + Modulo.SQLFormatIntVal(Convert.ToString(lNewID)) + ",";
					StrSql = StrSql + Modulo.SQLFormatIntVal(Convert.ToString(UDTAnagraficaLink.IDMappaP)) + ",";
					StrSql = StrSql + Modulo.SQLFormatIntVal(Convert.ToString(UDTAnagraficaLink.IDMappaF)) + ",";
					StrSql = StrSql + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.DimW) + ",";
					StrSql = StrSql + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.DimH) + ",";
					StrSql = StrSql + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.PosX) + ",";
					StrSql = StrSql + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.PosY) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color1) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color2) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color3) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color4) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color5) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color6) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color7) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color8) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color9) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color10) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Tipo) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Descrizione) + ",";
					StrSql = StrSql + Modulo.SQLFormatIntVal(Convert.ToString(UDTAnagraficaLink.CMD_IDMacro)) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_IDCentrale) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_IndCentrale) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_IDTemplate) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_Address) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_GrpComando) + ",";
					StrSql = StrSql + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_Comando) + ")";
					
					// The struct is given the new ID before ExecuteNonQuery runs, so the ID stays
					// in the struct even if the insert then throws and false is returned.
					mvarUDTAnagraficaLink.IDLink = lNewID;
				}
				else
				{
					//modifica
					StrSql = "";
					// The update branch rewrites only size, position and the ten colors; parent
					// and child maps, Tipo, Descrizione and the CMD fields stay as they are in the
					// database.
					StrSql = StrSql + "UPDATE LINKMAPPE set ";
					StrSql = StrSql + "DimW="  + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.DimW);
					StrSql = StrSql + ", DimH=" + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.DimH);
					StrSql = StrSql + ", PosX=" + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.PosX);
					StrSql = StrSql + ", PosY=" + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.PosY);
					StrSql = StrSql + ", Color1=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color1);
					StrSql = StrSql + ", Color2=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color2);
					StrSql = StrSql + ", Color3=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color3);
					StrSql = StrSql + ", Color4=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color4);
					StrSql = StrSql + ", Color5=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color5);
					StrSql = StrSql + ", Color6=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color6);
					StrSql = StrSql + ", Color7=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color7);
					StrSql = StrSql + ", Color8=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color8);
					StrSql = StrSql + ", Color9=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color9);
					StrSql = StrSql + ", Color10=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Color10);
					StrSql = StrSql + " where IDLink=" + UDTAnagraficaLink.IDLink;
				}
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjCommand.ExecuteNonQuery();
				
				ObjCommand = null;
				DsTmp = null;
				
				Connessione.Close();
				
				UDTAnagraficaLink = mvarUDTAnagraficaLink;
				
				Connessione = null;
				
				return true;
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Rewrites the description and command fields of the row named by
		/// UDTAnagraficaLink.IDLink; CMD_IDMacro and the layout columns are not changed.
		/// </summary>
		public bool ModificaComando()
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			
			string StrSql;
			
			MyModule Modulo = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + "UPDATE LINKMAPPE set ";
				StrSql = StrSql + "Descrizione="  + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Descrizione);
				StrSql = StrSql + ", CMD_IDCentrale=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_IDCentrale);
				StrSql = StrSql + ", CMD_IndCentrale=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_IndCentrale);
				StrSql = StrSql + ", CMD_IDTemplate=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_IDTemplate);
				StrSql = StrSql + ", CMD_Address=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_Address);
				StrSql = StrSql + ", CMD_GrpComando=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_GrpComando);
				StrSql = StrSql + ", CMD_Comando=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.CMD_Comando);
				// If no row has this IDLink the UPDATE affects nothing and the method still
				// returns true, because the row count is not checked.
				StrSql = StrSql + " where IDLink=" + UDTAnagraficaLink.IDLink;
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjCommand.ExecuteNonQuery();
				ObjCommand = null;
				
				Connessione.Close();
				Connessione = null;
				
				return true;
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Writes only the ten Attr columns of the row named by UDTAnagraficaLink.IDLink.
		/// </summary>
		public bool ModificaLayoutComando()
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			
			string StrSql;
			
			MyModule Modulo = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + "UPDATE LINKMAPPE set ";
				StrSql = StrSql + "Attr1="  + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr1);
				StrSql = StrSql + ", Attr2=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr2);
				StrSql = StrSql + ", Attr3=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr3);
				StrSql = StrSql + ", Attr4=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr4);
				StrSql = StrSql + ", Attr5=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr5);
				StrSql = StrSql + ", Attr6=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr6);
				StrSql = StrSql + ", Attr7=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr7);
				StrSql = StrSql + ", Attr8=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr8);
				StrSql = StrSql + ", Attr9=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr9);
				StrSql = StrSql + ", Attr10=" + Modulo.SQLFormatTextVal(UDTAnagraficaLink.Attr10);
				StrSql = StrSql + " where IDLink=" + UDTAnagraficaLink.IDLink;
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjCommand.ExecuteNonQuery();
				ObjCommand = null;
				
				Connessione.Close();
				Connessione = null;
				
				return true;
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Writes only size and position, the same four columns that Salva's update branch formats
		/// through ImpostaFormatoFloatSave1.
		/// </summary>
		public bool ModificaDimensioniComando()
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			
			string StrSql;
			
			MyModule Modulo = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + "UPDATE LINKMAPPE set ";
				StrSql = StrSql + "DimW="  + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.DimW);
				StrSql = StrSql + ", DimH="  + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.DimH);
				StrSql = StrSql + ", PosX="  + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.PosX);
				StrSql = StrSql + ", PosY="  + Modulo.ImpostaFormatoFloatSave1(UDTAnagraficaLink.PosY);
				StrSql = StrSql + " where IDLink=" + UDTAnagraficaLink.IDLink;
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjCommand.ExecuteNonQuery();
				ObjCommand = null;
				
				Connessione.Close();
				Connessione = null;
				
				return true;
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Moves a link to another child map, taking the key and the new value from the arguments
		/// rather than from UDTAnagraficaLink.
		/// </summary>
		public bool ModificaMappaF(string UDL, string IDLink, string IDMappaF)
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			
			string StrSql;
			
			MyModule Modulo = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + "UPDATE LINKMAPPE set ";
				StrSql = StrSql + "IDMappaF=?";
				StrSql = StrSql + " where IDLink=?";
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				// The order of these two AddWithValue calls must match the order of the
				// placeholders: IDMappaF for SET first, IDLink for WHERE second.
				ObjCommand.Parameters.AddWithValue("?", IDMappaF);
				ObjCommand.Parameters.AddWithValue("?", IDLink);
				ObjCommand.ExecuteNonQuery();
				ObjCommand = null;
				
				Connessione.Close();
				Connessione = null;
				
				return true;
			}
			catch (Exception ex)
			{
				if (Connessione != null) Connessione.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Deletes every link whose command targets a central belonging to network IDRete, using
		/// ClassAnagraficaCentrale to list those centrals.
		/// </summary>
		public bool EliminaLinkCentraliRete(int IDRete)
		{
			ClassAnagraficaCentrale Centrali = new ClassAnagraficaCentrale();
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			
			MyModule Modulo = new MyModule();
			
			string StrSql = "";
			bool bTrovato = false;
			
			try
			{
				AzzeraErrore();
				
				// If no centrals are loaded nothing is deleted and the method still returns true.
				bTrovato = Centrali.CaricaCentraliRete(IDRete);
				
				if (bTrovato)
				{
					// One connection is opened and closed per central, and one DELETE is run for
					// each central row.
					for (int IndTmp = 0; IndTmp < Centrali.AnagraficaCentrale.Tables[0].Rows.Count; IndTmp++) {
						Modulo.ApriConnessione(ref Connessione, "", "");
						
						StrSql = "";
						// The ID is quoted because CMD_IDCentrale is a text column, saved through
						// SQLFormatTextVal by Salva and ModificaComando.
						StrSql = StrSql + "DELETE FROM LINKMAPPE WHERE CMD_IDCentrale='" + Modulo.SQLFormatIntVal(Centrali.AnagraficaCentrale.Tables[0].Rows[IndTmp]["IDCentrale"].ToString()) + "'";
						
						ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
						ObjCommand.ExecuteNonQuery();
						ObjCommand = null;
						Connessione.Close();
					}
				}
				
				return true;
			}
			catch
			{
				// This catch does not call CaricaErrore, so a failure leaves CodiceErrore at 0 and
				// MessaggioErrore empty.
				return false;
			}
		}
		
		/// <summary>
		/// Deletes the single row with the given IDLink; as in EliminaLinkCentraliRete, failure
		/// returns false without filling the error fields.
		/// </summary>
		public bool Elimina(string UDL, int IDLink)
		{
			System.Data.OleDb.OleDbConnection Connessione = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand ObjCommand;
			
			MyModule Modulo = new MyModule();
			
			string StrSql = "";
			
			try
			{
				AzzeraErrore();
				
				Modulo.ApriConnessione(ref Connessione, "", "");
				
				StrSql = "";
				StrSql = StrSql + "DELETE FROM LINKMAPPE WHERE IDLink=" + Modulo.SQLFormatIntVal(Convert.ToString(IDLink));
				
				ObjCommand = new System.Data.OleDb.OleDbCommand(StrSql, Connessione);
				ObjCommand.ExecuteNonQuery();
				ObjCommand = null;
				
				Connessione.Close();
				
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Visual Basic error object captured by CaricaErrore and cleared by AzzeraErrore.
		/// </summary>
		private Microsoft.VisualBasic.ErrObject Err;
		
		/// <summary>
		/// Zero and an empty message mean the last call that uses these fields succeeded; every
		/// such public method resets them first.
		/// </summary>
		public long CodiceErrore = 0L;
		public string MessaggioErrore = "";
		
		//FUNZIONI PRIVATE 'ERRORI
		private void AzzeraErrore()
		{
			// Err is null until the first failure, so clearing is skipped before then.
			if (Err != null)
			{
				Err.Clear();
			}
			CodiceErrore = 0L;
			MessaggioErrore = "";
		}
		
		/// <summary>
		/// Copies the number and description of the current Visual Basic error into the public
		/// fields read by callers.
		/// </summary>
		private void CaricaErrore()
		{
			Err = Information.Err();
			if (Err != null)
			{
				CodiceErrore = Err.Number;
				MessaggioErrore = Err.Description;
			}
		}
	}
}
