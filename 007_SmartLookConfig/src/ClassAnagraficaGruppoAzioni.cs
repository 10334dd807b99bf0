/*
 * Reads action-group records over OleDb, either into a DataSet or as a single value from the first
 * matching row. Failures are reported through public fields rather than thrown. Each query method
 * clears the error state, opens a connection through MyModule.ApriConnessione, fills a new DataSet
 * and closes the connection. Carica and CaricaGruppiAzioniTemplate then store the DataSet in
 * AnagraficaGruppoAzioni; the two CodiceGruppo lookups return one column of the first row. On any
 * exception the method closes the connection, registers the exception with the Visual Basic Err
 * object and lets CaricaErrore copy its number and text into CodiceErrore and MessaggioErrore.
 */
using Infragistics.Win.UltraWinGrid;
using Microsoft.VisualBasic;

namespace SmartLookConfig
{	
	internal class ClassAnagraficaGruppoAzioni
	{
		private System.Data.DataSet mvarAnagraficaGruppoAzioni;
		private string mvarUdl;
		private UDT_AnagraficaGruppoAzioni mvarUDTAnagraficaGruppoAzioni;
		public struct UDT_AnagraficaGruppoAzioni
		{
			public int IDGruppo;
			public string DescrizioneBreve;
			public string DescrizioneLunga;
			public string CodiceGruppo;
			public string Descrizione1;
		}
		
		/// <summary>
		/// Filled only by CaricaErrore and cleared by AzzeraErrore; it stays null until the first
		/// failure.
		/// </summary>
		private Microsoft.VisualBasic.ErrObject Err;
		/// <summary>
		/// Zero after every call that did not throw, because AzzeraErrore runs first in each query
		/// method.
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
		
		public UDT_AnagraficaGruppoAzioni UDTAnagraficaGruppoAzioni
		{
			get
			{
				return mvarUDTAnagraficaGruppoAzioni;
			}
			set
			{
				mvarUDTAnagraficaGruppoAzioni = value;
			}
		}
		
		public System.Data.DataSet AnagraficaGruppoAzioni
		{
			get
			{
				return mvarAnagraficaGruppoAzioni;
			}
			set
			{
				mvarAnagraficaGruppoAzioni = value;
			}
		}
		
		/// <summary>
		/// Loads GRUPPIAZIONI into AnagraficaGruppoAzioni, filtered by IDGruppo unless it is 0,
		/// which loads every row. Returns false on failure and leaves the property unchanged.
		/// </summary>
		public bool Carica(int IDGruppo)
		{
			System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand Comm;
			System.Data.OleDb.OleDbDataAdapter Adapter;
			System.Data.DataSet Ds;
			string Query = "";
			MyModule MyModule = new MyModule();
			
			try
			{
				AzzeraErrore();
				Ds = new System.Data.DataSet();
				MyModule.ApriConnessione(ref Conn, "", "");
				
				Query = "";
				Query = Query + " SELECT * FROM GRUPPIAZIONI WHERE";
				if (IDGruppo != 0)
				{
					Query = Query + " IDGruppo=" + IDGruppo + "   AND";
				}
				
				// Cutting the last 6 characters removes whichever tail is present: with IDGruppo 0
				// the text ends in " WHERE" and becomes " SELECT * FROM GRUPPIAZIONI"; with
				// IDGruppo 5 it ends in "IDGruppo=5   AND" and the three spaces plus AND are
				// removed, leaving "WHERE IDGruppo=5".
				Query = Query.Substring(0, Query.Length - 6);

				Comm = new System.Data.OleDb.OleDbCommand(Query, Conn);
				Adapter = new System.Data.OleDb.OleDbDataAdapter(Comm);
				Adapter.Fill(Ds);
				
				Comm = null;
				Adapter = null;

                Conn.Close();
                Conn = null;

				AnagraficaGruppoAzioni = Ds;
				return true;		
			}
			catch (System.Exception ex)
			{
				if (Conn != null) Conn.Close();
				// Registering the exception is what makes Information.Err() inside CaricaErrore
				// return its number and description.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}
		
		/// <summary>
		/// Replaces AnagraficaGruppoAzioni with the groups joined to one template. Each row holds
		/// IDGruppo and a DescrizioneBreve read from the Descrizione column whose name is suffixed
		/// with PulisciIndiceLingua(IndiceLingua).
		/// </summary>
		public bool CaricaGruppiAzioniTemplate(int IDGruppoTemplate, string IndiceLingua)
		{
			System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand Comm;
			System.Data.OleDb.OleDbDataAdapter Adapter;
			System.Data.DataSet Ds;
			string Query = "";
			
			MyModule MyModule = new MyModule();
			
			try
			{
				AzzeraErrore();
				Ds = new System.Data.DataSet();
				MyModule.ApriConnessione(ref Conn, "", "");
				
				Query = "";
				Query = Query + " SELECT distinctrow GruppiAzioni.IDGruppo, GruppiAzioni.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DescrizioneBreve ";
				// With a LEFT JOIN, template rows with no matching group still appear, with null
				// IDGruppo and description.
				Query = Query + " FROM (GruppoTemplateAzioni LEFT JOIN GruppiAzioni on GruppoTemplateAzioni.IDGruppoComandi=GruppiAzioni.IDGruppo) ";
				Query = Query + " WHERE IDGruppotemplate = " + IDGruppoTemplate;
				Query = Query + " ORDER BY IDGruppotemplate ";
				Comm = new System.Data.OleDb.OleDbCommand(Query, Conn);
				Adapter = new System.Data.OleDb.OleDbDataAdapter(Comm);
				Adapter.Fill(Ds);
				
				Comm = null;
				Adapter = null;

                Conn.Close();
                Conn = null;

				AnagraficaGruppoAzioni = Ds;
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
		/// Returns the description of the first group with this CodiceGruppo in the given template.
		/// An empty string means either no match or failure; only CodiceErrore tells them apart.
		/// The DataSet property is not touched.
		/// </summary>
		public string CaricaDescrizioneGruppiAzioniTemplateCodiceGruppo(string IDGruppoTemplate, string CodiceGruppo, string IndiceLingua)
		{
			System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand Comm;
			System.Data.OleDb.OleDbDataAdapter Adapter;
			System.Data.DataSet Ds;
			string Query = "";
			string Risultato = "";
			MyModule MyModule = new MyModule();
			
			try
			{
				AzzeraErrore();
				Ds = new System.Data.DataSet();
				MyModule.ApriConnessione(ref Conn, "", "");
				
				Query = "";
				Query = Query + " SELECT distinctrow GruppiAzioni.IDGruppo, GruppiAzioni.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DescrizioneBreve ";
				Query = Query + " FROM (GruppoTemplateAzioni LEFT JOIN GruppiAzioni on GruppoTemplateAzioni.IDGruppoComandi=GruppiAzioni.IDGruppo) ";
				Query = Query + " WHERE IDGruppotemplate = ? AND  GruppiAzioni.CodiceGruppo=?";
				Query = Query + " ORDER BY IDGruppotemplate ";
				Comm = new System.Data.OleDb.OleDbCommand(Query, Conn);
				// OleDb binds "?" placeholders by position, so these two AddWithValue calls must
				// stay in the same order as the placeholders. A non-numeric or null
				// IDGruppoTemplate makes int.Parse throw, which ends in the catch and returns "".
				Comm.Parameters.AddWithValue("?", int.Parse(IDGruppoTemplate));
				// A null CodiceGruppo is sent as "", so it matches only groups whose code is an
				// empty string.
				Comm.Parameters.AddWithValue("?", CodiceGruppo ?? "");
				Adapter = new System.Data.OleDb.OleDbDataAdapter(Comm);
				Adapter.Fill(Ds);
				
				Comm = null;
				Adapter = null;

                Conn.Close();
                Conn = null;

				if (Ds.Tables[0].Rows.Count > 0)
				{
					Risultato = Ds.Tables[0].Rows[0]["DescrizioneBreve"].ToString();
				}
				else
				{
					Risultato = "";
				}
				return Risultato;
				
			}
			catch (System.Exception ex)
			{
				if (Conn != null) Conn.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return "";
			}
		}
		
		/// <summary>
		/// Same query as CaricaDescrizioneGruppiAzioniTemplateCodiceGruppo, but it returns the
		/// first row's IDGruppo as text. IndiceLingua only changes the selected description column,
		/// not this result.
		/// </summary>
		public string CaricaIdentificatoreGruppiAzioniTemplateCodiceGruppo(string IDGruppoTemplate, string CodiceGruppo, string IndiceLingua)
		{
			System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand Comm;
			System.Data.OleDb.OleDbDataAdapter Adapter;
			System.Data.DataSet Ds;
			string Query = "";
			string Risultato = "";
			MyModule MyModule = new MyModule();
			
			try
			{
				AzzeraErrore();
				Ds = new System.Data.DataSet();
				MyModule.ApriConnessione(ref Conn, "", "");
				
				Query = "";
				Query = Query + " SELECT distinctrow GruppiAzioni.IDGruppo, GruppiAzioni.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DescrizioneBreve ";
				Query = Query + " FROM (GruppoTemplateAzioni LEFT JOIN GruppiAzioni on GruppoTemplateAzioni.IDGruppoComandi=GruppiAzioni.IDGruppo) ";
				Query = Query + " WHERE IDGruppotemplate = ? AND  GruppiAzioni.CodiceGruppo=?";
				Query = Query + " ORDER BY IDGruppotemplate ";
				Comm = new System.Data.OleDb.OleDbCommand(Query, Conn);
				Comm.Parameters.AddWithValue("?", int.Parse(IDGruppoTemplate));
				Comm.Parameters.AddWithValue("?", CodiceGruppo ?? "");
				Adapter = new System.Data.OleDb.OleDbDataAdapter(Comm);
				Adapter.Fill(Ds);
				
				Comm = null;
				Adapter = null;

                Conn.Close();
                Conn = null;

				if (Ds.Tables[0].Rows.Count > 0)
				{
					Risultato = Ds.Tables[0].Rows[0]["IDGruppo"].ToString();
				}
				else
				{
					Risultato = "";
				}
				return Risultato;
				
			}
			catch (System.Exception ex)
			{
				if (Conn != null) Conn.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return "";
			}
		}
		
		/// <summary>
		/// Called at the start of every query method so the error fields describe only the latest
		/// call.
		/// </summary>
		private void AzzeraErrore()
		{
			if (Err != null)
			{
				Err.Clear();
			}
			
			CodiceErrore = 0;
			MessaggioErrore = "";
		}
		
		/// <summary>
		/// Copies the pending Visual Basic error into the public fields; it relies on
		/// SetProjectError having been called just before.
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
