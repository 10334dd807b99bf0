/*
 * Reads and updates the SETTAGGI table over an OLE DB connection opened by
 * MyModule.ApriConnessione. Each public method clears the error state, opens a connection, runs
 * one statement and closes the connection. Failure shows up in the return value, while the VB
 * error number and description are copied into CodiceErrore and MessaggioErrore. Carica keeps the
 * whole table in Settings, CaricaLingua reads the first row, and ImpostaStartupDelay writes Field3
 * of row IDSettaggio 1.
 */
using System.Data.OleDb;
using System.Data;

namespace SmartLookConfig
{
	internal class ClassSettings
	{
		public string UDL {
			get { return mvarUdl; }
			set { mvarUdl = value; }
		}
		
		public UDT_Settings UDTSettings {
			get { return mvarUDTSettings; }
			set { mvarUDTSettings = value; }
		}

		public DataSet Settings {
			get { return mvarSettings; }
			set { mvarSettings = value; }
		}

		/// <summary>
		/// Returns true only when SETTAGGI has at least one row. Settings is assigned even when the
		/// table is empty, but is left unchanged if the query throws.
		/// </summary>
		public bool Carica()
		{
			OleDbConnection cn = new OleDbConnection();
			OleDbCommand cmd;
			OleDbDataAdapter da;
			DataSet ds;
			string strSql = "";
			MyModule ModuleDb = new MyModule();
			try
			{
				AzzeraErrore();
				ds = new DataSet();
				ModuleDb.ApriConnessione( ref cn, "", "" );

				strSql = "";
				strSql = strSql + " SELECT *";
				strSql = strSql + " FROM SETTAGGI";
				cmd = new OleDbCommand( strSql, cn );
				da = new OleDbDataAdapter( cmd );
				da.Fill( ds );

				cmd = null;
				da = null;
				cn.Close();
				cn = null;

				Settings = ds;
				if( ds.Tables[ 0 ].Rows.Count > 0 )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (System.Exception ex)
			{
				if (cn != null) cn.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}

		/// <summary>
		/// Returns the first row's Field1 and sets IndiceLingua from its Field2. When there are no
		/// rows, or on any error, it falls back to "ITA" and "1", so the caller always gets both
		/// values.
		/// </summary>
		public string CaricaLingua( ref string IndiceLingua )
		{
			OleDbConnection cn = new OleDbConnection();
			OleDbCommand cmd;
			OleDbDataAdapter da;
			DataSet ds;
			string strSql = "";
			MyModule ModuleDb = new MyModule();
			try
			{
				AzzeraErrore();
				ds = new DataSet();
				ModuleDb.ApriConnessione( ref cn, "", "" );

				strSql = "";
				strSql = strSql + " SELECT *";
				strSql = strSql + " FROM SETTAGGI";
				cmd = new OleDbCommand( strSql, cn );
				da = new OleDbDataAdapter( cmd );
				da.Fill( ds );

				cmd = null;
				da = null;
				cn.Close();
				cn = null;

				if( ds.Tables[ 0 ].Rows.Count > 0 )
				{
					IndiceLingua = ds.Tables[ 0 ].Rows[ 0 ][ "Field2" ].ToString();
					return ds.Tables[ 0 ].Rows[ 0 ][ "Field1" ].ToString();
				}
				else
				{
					IndiceLingua = "1";
					return "ITA";
				}
			}
			catch (System.Exception ex)
			{
				if (cn != null) cn.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				IndiceLingua = "1";
				return "ITA";
			}
		}

		/// <summary>
		/// Returns true even when no row has IDSettaggio 1, since the affected-row count is not
		/// checked.
		/// </summary>
		public bool ImpostaStartupDelay( string Delay )
		{
			OleDbConnection cn = new OleDbConnection();
			OleDbCommand cmd;
			MyModule ModuleDb = new MyModule();
			string strSql = "";

			try
			{
				AzzeraErrore();
				ModuleDb.ApriConnessione( ref cn, "", "" );
				strSql = "";
				strSql = strSql + "UPDATE SETTAGGI SET Field3=?";
				strSql += " WHERE IDSettaggio=1";
				cmd = new OleDbCommand( strSql, cn );
				// OLE DB matches ? placeholders by position, not by name, so this parameter fills
				// the single ?. A null Delay is stored as an empty string.
				cmd.Parameters.AddWithValue( "@Delay", Delay ?? "" );
				cmd.ExecuteNonQuery();
				cmd = null;
				cn.Close();
				return true;
			}
			catch (System.Exception ex)
			{
				if (cn != null) cn.Close();
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				CaricaErrore();
				return false;
			}
		}

		private void AzzeraErrore()
		{
			// Err is only assigned in CaricaErrore, so it stays null until the first failure and
			// there is nothing to clear before then.
			if( !( ( Microsoft.VisualBasic.ErrObject )Err == null ) )
			{
				Err.Clear();
			}
			CodiceErrore = 0;
			MessaggioErrore = "";
		}

		private void CaricaErrore()
		{
			// Reads the error that SetProjectError recorded in the catch block, so it must be
			// called after SetProjectError.
			Err = Microsoft.VisualBasic.Information.Err();
			if( !( ( Microsoft.VisualBasic.ErrObject )Err == null ) )
			{
				CodiceErrore = Err.Number;
				MessaggioErrore = Err.Description;
			}
		}

		private DataSet mvarSettings;
		private string mvarUdl;
		private UDT_Settings mvarUDTSettings;
		private Microsoft.VisualBasic.ErrObject Err;
		public long CodiceErrore;
		public string MessaggioErrore;

		public struct UDT_Settings
		{
			public string Field1;
			public string Field2;
			public string Field3;
			public string Field4;
			public string Field5;
			public string Field6;
			public string Field7;
			public string Field8;
			public string Field9;
			public string Field10;
			public string Field11;
			public string Field12;
			public string Field13;
			public string Field14;
			public string Field15;
			public string Field16;
			public string Field17;
			public string Field18;
			public string Field19;
			public string Field20;
			public string Field21;
			public string Field22;
			public string Field23;
			public string Field24;
			public string Field25;
			public string Field26;
			public string Field27;
			public string Field28;
			public string Field29;
			public string Field30;
		}
	}
}
