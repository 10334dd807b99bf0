/*
 * Reads rows from the TEMPLATE table into the AnagraficaTemplate DataSet, with one method per
 * query: by ID or Identificatore, by group and type, templates that have actions, by type with a
 * language-specific description, or by a caller-supplied WHERE. Each method resets the error
 * fields, builds a MyModule and an OleDb connection, runs one SELECT and stores the DataSet. Some
 * methods report "no rows" as false in the same way as a failure. The language column name comes
 * from ClassAnagraficaGruppoTemplate.PulisciIndiceLingua.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic;

namespace SmartLookConfig 
{
    public class ClassAnagraficaTemplate

    {
        /// <summary>
        /// One TEMPLATE row's fields; the loaders in this class fill only the DataSet, never this
        /// struct.
        /// </summary>
        public struct UDT_AnagraficaTemplate
        {
            public int IDTemplate;
            public string DescrizioneBreve;
            public string DescrizioneLunga ;
            public int IDGruppo ; 
            public int Tipo ;
            public string Identificatore ;
            public string Indirizzo;
        }

        /// <summary>
        /// DataSet from the most recent successful load; every method replaces it wholesale.
        /// </summary>
        private DataSet mvarAnagraficaTemplate;
        private string mvarUdl;
        private UDT_AnagraficaTemplate mvarUDTAnagraficaTemplate;

        private ErrObject Err;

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

        public UDT_AnagraficaTemplate UDTAnagraficaTemplate
        {
            get
            {
                return mvarUDTAnagraficaTemplate;
            }
            set
            {
                mvarUDTAnagraficaTemplate = value;
            }
        }

        public DataSet AnagraficaTemplate
        {
            get
            {
                return mvarAnagraficaTemplate;
            }
            set
            {
                mvarAnagraficaTemplate = value;
            }
        }

        /// <summary>
        /// Filters TEMPLATE by IDTemplate (0 means any) and Identificatore ("" means any),
        /// combining the filters with AND.
        /// </summary>
        public Boolean Carica(int IDTemplate, string Identificatore)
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
                // Each condition ends in "   AND" (six characters) and the Substring below removes
                // the last six, trimming the trailing "   AND"; with no conditions it removes "
                // WHERE" instead, so IDTemplate 0 and "" yields " SELECT * FROM TEMPLATE" and
                // every row.
                strSql += " SELECT * FROM TEMPLATE WHERE";
                if (IDTemplate != 0)
                {
                    strSql += " IDTemplate=" + IDTemplate + "   AND";

                }

                if (Identificatore != "")
                {
                    strSql = strSql + " Identificatore=?   AND";

                }
                // For example IDTemplate 5 with Identificatore "" gives " SELECT * FROM TEMPLATE
                // WHERE IDTemplate=5".
                strSql = strSql.Substring(0, (strSql.Length - 6));  	
                DBCommand = new OleDbCommand(strSql, Conn);
                if (Identificatore != "")
                {
                    // OleDb binds ? placeholders by position, so the parameter name does not
                    // matter; a null Identificatore passes the != "" test and is sent as "".
                    DBCommand.Parameters.AddWithValue("@Identificatore", (object)Identificatore ?? "");
                }
                DBAdapter = new OleDbDataAdapter(DBCommand);
                DBAdapter.Fill(ds);

                DBCommand = null;
                DBAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaTemplate = ds;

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
	    /// Loads the templates of one group and type, aliasing the language-specific description as
	    /// DescrizioneBreve; returns true only when at least one row is found.
	    /// </summary>
	    public Boolean CaricaTipoGruppo(string Tipo, string  IDGruppo , string IndiceLingua)
	    {
		OleDbConnection Conn = new OleDbConnection();
		OleDbCommand DBCommand ;
		OleDbDataAdapter DBAdapter ;
		DataSet ds ;
		string strSql = "";
		MyModule MYM = new MyModule();

		try 
		{
			AzzeraErrore() ;
			ds = new DataSet();

			MYM.ApriConnessione(ref Conn, "", "");
			strSql = "" ; 
			// The description column name is "Descrizione" followed by the output of
			// PulisciIndiceLingua, so IndiceLingua chooses which column is read.
			strSql +=" SELECT IDTemplate, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " AS DescrizioneBreve, IDGruppo, Tipo, Identificatore, Indirizzo FROM TEMPLATE WHERE"; 
			strSql = strSql +  " IDGruppo=?   AND";
			strSql = strSql + " Tipo=?"  ;
			strSql += " Order by IDTemplate";
			DBCommand = new OleDbCommand(strSql, Conn);
			// Parameters must be added in the same order as the ? marks (IDGruppo, then Tipo); a
			// null argument is sent as DBNull.
			DBCommand.Parameters.AddWithValue("@IDGruppo", (object)IDGruppo ?? DBNull.Value);
			DBCommand.Parameters.AddWithValue("@Tipo", (object)Tipo ?? DBNull.Value);
			DBAdapter = new OleDbDataAdapter(DBCommand );
			DBAdapter.Fill(ds);
			 

			DBCommand = null;
			DBAdapter = null;
			Conn.Close() ; 
			Conn = null;
			AnagraficaTemplate = ds;
			
			// The DataSet is stored even when it is empty, and false is returned then, so false
			// means either no rows or an error.
			if(ds.Tables[0].Rows.Count > 0)  
			{
				return true ; 
			}
			else
			{
				return false ; 

			}

		}
		catch
		{

			// The exception is not passed to SetProjectError on this path, so CaricaErrore reads
			// whatever the VB Err object already holds.
			CaricaErrore() ; 
			return false ;  
		}
    }


        /// <summary>
        /// Checks whether any template of the given type has an entry in gruppotemplateazioni, and
        /// leaves at most one matching TEMPLATE row in the DataSet.
        /// </summary>
        public Boolean CaricaOggettiConComandi(string Tipo)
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
                strSql += " SELECT top 1 Template.* ";
                // The LEFT JOIN with the IS NOT NULL test below keeps only templates whose group
                // has at least one row in gruppotemplateazioni.
                strSql += " FROM (template left join gruppotemplateazioni on  template.idgruppo=gruppotemplateazioni.idgruppotemplate) ";
                strSql += " WHERE Template.tipo = ? and gruppotemplateazioni.idgruppotemplate is not null   ";

                DBCommand = new OleDbCommand(strSql, Conn);
                DBCommand.Parameters.AddWithValue("@Tipo", (object)Tipo ?? DBNull.Value);
                DBAdapter = new OleDbDataAdapter(DBCommand);
                DBAdapter.Fill(ds);

                DBCommand = null;
                DBAdapter = null;
                Conn.Close();
                Conn = null;
                AnagraficaTemplate = ds;

                // TOP 1 caps the result at one row, so true means a match exists and false means
                // none, or an error.
                if (ds.Tables[0].Rows.Count == 1)
                {
                    return true;
                }
                else
                {
                    return false;

                }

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
	    /// Loads templates with the language-specific description as DescrizioneBreve, filtered by
	    /// Tipo unless it is 0, ordered by IDTemplate; bRes is not read.
	    /// </summary>
	    public Boolean Carica(int Tipo, string IndiceLingua, Boolean bRes )
	    {
		OleDbConnection Conn = new OleDbConnection();
		OleDbCommand DBCommand ;
		OleDbDataAdapter DBAdapter ;
		DataSet ds ;
		string strSql = "";
		MyModule MYM = new MyModule();

		try 
		{
			AzzeraErrore() ;
			ds = new DataSet();

			MYM.ApriConnessione(ref Conn, "", "");
			strSql = "" ; 
			strSql = strSql + " SELECT IDTemplate, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " AS DescrizioneBreve, IDGruppo, Tipo, Identificatore, Indirizzo  FROM TEMPLATE ";
			if(Tipo != 0) 
			{
				strSql = strSql + " WHERE Tipo = " + Tipo;
			}
			strSql += " ORDER BY IDTemplate ";
			DBCommand = new OleDbCommand(strSql, Conn);
			DBAdapter = new OleDbDataAdapter(DBCommand);
			DBAdapter.Fill(ds);

			DBCommand = null;
			DBAdapter = null;
			Conn.Close() ; 
			Conn = null;
			AnagraficaTemplate = ds;

			return true;

		}
		catch
		{

			CaricaErrore() ; 
			return false ; 
		}
	}




        /// <summary>
        /// Runs SELECT * FROM TEMPLATE with the caller's text as the WHERE condition; an empty
        /// string returns every row.
        /// </summary>
        public Boolean CaricaWHERE(string  Where)
	    {
		OleDbConnection Conn = new OleDbConnection();
		OleDbCommand DBCommand ;
		OleDbDataAdapter DBAdapter ;
		DataSet ds ;
		string strSql = "";
		MyModule MYM = new MyModule();

		try 
		{
			AzzeraErrore() ;
			ds = new DataSet();
			
			MYM.ApriConnessione(ref Conn, "", "");
			strSql = "" ; 
			strSql +=" SELECT * FROM TEMPLATE "; 
			if(Where != "") 
			{
				// The text is appended exactly as given, so it must be a complete SQL condition
				// without the WHERE keyword.
				strSql = strSql + " WHERE " + Where;
			}
			strSql += " ORDER BY IDTemplate ";
			DBCommand = new OleDbCommand(strSql, Conn);
			DBAdapter = new OleDbDataAdapter(DBCommand);
			DBAdapter.Fill(ds);

			DBCommand = null;
			DBAdapter = null;
			Conn.Close() ; 
			Conn = null;
			AnagraficaTemplate = ds;
			// Zero rows returns false, just as a failure does; the empty DataSet is still stored.
			if(AnagraficaTemplate.Tables[0].Rows.Count == 0) 
			{
				return false;
			}
			else
			{
				return true;
			}

		}
		catch
		{

			CaricaErrore() ; 
			return false;

		}
		
		
	    }


        /// <summary>
        /// Clears any captured Err object and resets CodiceErrore and MessaggioErrore before each
        /// load.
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
        /// Copies the VB Err object's Number and Description into the public error fields.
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
