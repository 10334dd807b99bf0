/*
 * Loads template groups from a database and exposes them as a DataSet, with error state kept in
 * public fields rather than thrown. CaricaPerTipo clears the error fields, builds and runs one
 * query, and stores the filled DataSet in the AnagraficaGruppoTemplate property. On failure it
 * returns false and fills CodiceErrore and MessaggioErrore from the Visual Basic Err object. The
 * UDL and UDTAnagraficaGruppoTemplate values are only stored and returned here.
 */
using System.Data;
using Microsoft.VisualBasic;

namespace SmartLookConfig
{
    internal class ClassAnagraficaGruppoTemplate
    {
        private DataSet mvarAnagraficaGruppoTemplate;
        private string mvarUdl;
        private UDT_AnagraficaGruppoTemplate mvarUDTAnagraficaGruppoTemplate;
        private ErrObject Err;
		
		public long CodiceErrore;
		public string MessaggioErrore;

		public struct UDT_AnagraficaGruppoTemplate
		{
			public int IDGruppo;
			public string Descrizione;
		}

		public string UDL
		{
			set
			{
				mvarUdl = value;
			}
			get
			{
				return mvarUdl;
			}
		}
		public UDT_AnagraficaGruppoTemplate UDTAnagraficaGruppoTemplate
		{
			set
			{
				mvarUDTAnagraficaGruppoTemplate = value;
			}
			get
			{
				return mvarUDTAnagraficaGruppoTemplate;
			}
		}
		
		public DataSet AnagraficaGruppoTemplate
		{
			set
			{
				mvarAnagraficaGruppoTemplate = value;
			}
			get
			{
				return mvarAnagraficaGruppoTemplate;
			}
		}

		#region "Subroutine e funzioni pubbliche"
		
		/// <summary>
		/// Returns true after filling AnagraficaGruppoTemplate with the distinct groups of
		/// templates whose tipo equals IDTipo; returns false with the error fields set on any
		/// exception.
		/// </summary>
		public bool CaricaPerTipo(int IDTipo, string IndiceLingua)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection();
			System.Data.OleDb.OleDbCommand cmd = null;
			System.Data.OleDb.OleDbDataAdapter da = null;
			DataSet ds = null;
			string StrSql = "";
			MyModule Mymodule = new MyModule();
			
			try
			{
				AzzeraErrore();
				
				ds = new DataSet();
				Mymodule.ApriConnessione(ref conn, "", "");
				StrSql = "";
				// The language index is appended to the column name, so "EN" selects
				// GruppoTemplate.DescrizioneEN, aliased back to Descrizione; a null index selects
				// plain Descrizione.
				StrSql=StrSql + " SELECT distinct Gruppotemplate.IDGruppo, Gruppotemplate.Descrizione" + PulisciIndiceLingua(IndiceLingua) + " as Descrizione ";
                StrSql += " FROM (Template LEFT JOIN GruppoTemplate on Template.IDGruppo=GruppoTemplate.IDGruppo) ";
				StrSql=StrSql + " WHERE tipo= " + IDTipo.ToString();
				
				cmd = new System.Data.OleDb.OleDbCommand(StrSql, conn);
				da = new System.Data.OleDb.OleDbDataAdapter(cmd);
				da.Fill(ds);

				cmd = null;
				da = null;
				conn.Close();
				conn = null;
				
				// The property is replaced only on success, so a failed call leaves the previous
				// DataSet in place.
				AnagraficaGruppoTemplate = ds;
				
				return true;
			}
			catch (System.Exception ex)
			{
				if (conn != null) conn.Close();
				// This has to run before CaricaErrore, which reads the exception back through
				// Information.Err().
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false; 
			}
		}
		#endregion

		/// <summary>
		/// Keeps only letters, digits and underscores, so "_e-n " becomes "_en"; null gives "".
		/// </summary>
		public static string PulisciIndiceLingua(string valore)
		{
			if (valore == null)
			{
				return "";
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in valore)
			{
				if (char.IsLetterOrDigit(c) || c == '_')
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
		
		#region "GESTIONE ERRORI"
		/// <summary>
		/// Called at the start of each load so that error fields never carry over from an earlier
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
		
		private void CaricaErrore()
		{
			Err = Information.Err();
			if (Err != null)
			{
				CodiceErrore = Err.Number;
				MessaggioErrore = Err.Description;
			}
		}
		#endregion
    }
}
