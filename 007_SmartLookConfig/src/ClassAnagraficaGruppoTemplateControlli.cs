/*
 * Reads and updates rows of the GruppoTemplateControlli table, keyed by IDGruppoTemplate,
 * IDGruppoControllo and IDControllo, through OLE DB. Each public method sets up its own connection
 * through MyModule.ApriConnessione, runs one to three SQL statements, and closes the connection.
 * The three loading methods store the filled DataSet in the AnagraficaGruppoTemplateControlli
 * property, while the lookup methods return a scalar. The warning-page methods pair an .htm file
 * under gPercorsoData()\Pages with a row change, and they touch the file before the database.
 * Every method catches its own exceptions and calls AzzeraErrore first, and all but the two
 * byte-returning methods fill CodiceErrore and MessaggioErrore through CaricaErrore on failure.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace SmartLookConfig
{
    public class ClassAnagraficaGruppoTemplateControlli
    {
        /// <summary>
        /// Result of the last successful Carica, CaricaControlliTemplate or
        /// CaricaControlliTemplate1 call; a failed call leaves the previous DataSet in place.
        /// </summary>
        DataSet mvarAnagraficaGruppoTemplateControlli;
        string mvarUdl;
        private UDT_AnagraficaGruppoTemplateControlli mvarUDTAnagraficaGruppoTemplateControlli;
        /// <summary>
        /// VB error object captured by CaricaErrore and cleared again by AzzeraErrore at the start
        /// of the next call.
        /// </summary>
        private ErrObject Err;
        /// <summary>
        /// Reset to 0 by AzzeraErrore and set from Err.Number on failure; callers need it because
        /// false, 0 or "" can also mean that no row matched.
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
        public UDT_AnagraficaGruppoTemplateControlli UDTAnagraficaGruppoTemplateControlli
        {

            get
            {
                return mvarUDTAnagraficaGruppoTemplateControlli;
            }

            set
            {
                mvarUDTAnagraficaGruppoTemplateControlli = value;
            }

        }
        public DataSet AnagraficaGruppoTemplateControlli
        {

            get
            {
                return mvarAnagraficaGruppoTemplateControlli;
            }

            set
            {
                mvarAnagraficaGruppoTemplateControlli = value;
            }

        }
        /// <summary>
        /// One control's values, with fields named after the aliases that the five-argument
        /// TrovaIdentificatoreControllo selects; that query also reads Sound, which has no field
        /// here.
        /// </summary>
        public struct UDT_AnagraficaGruppoTemplateControlli
        {
            public int IDGruppoTemplate;  //ID GRUPPO TEMPLATE
            public int IDGruppoControllo; //ID GRUPPO CONTROLLO
            public int IDControllo; //ID CONTROLLO
            public string DescrizioneBreve; //DESCRIZIONE BREVE
            public string DescrizioneLunga; //DESCRIZIONE LUNGA
            public string Controllo; //NOME CONTROLLO
            public string PathImg; //PATH IMMAGINE
            public bool Blinking; //LAMPEGGIAMENTO SI NO
            public bool WarningPage; //PAGINA WARNING SI NO
            public string Page; //PATH PAGINA HTML
            public int Priorita; //Priorità
        }

        /// <summary>
        /// Returns true whenever the query runs, even if it finds no rows, so callers check the row
        /// count of Tables[0]. With IDs 3, 2 and 5 the filter reads IDGruppoTemplate=3 AND
        /// IDGruppoControllo=2 AND IDControllo=5.
        /// </summary>
        public bool Carica(int IDGruppoTemplate, int IDGruppoControllo, int IDControllo)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            DataSet ds;
            string SQL = "";
            MyModule myfunctions = new MyModule();
            bool RitornoVal;
            try
            {
                AzzeraErrore();
                ds = new DataSet();
                // All later statements run on the connection set up here; the success path closes
                // it and sets con to null, and the catch closes it only while con is still
                // assigned.
                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";




                SQL = SQL + " SELECT * FROM GruppoTemplateControlli WHERE";
                SQL = SQL + " IDGruppoTemplate=" + IDGruppoTemplate + "   AND";
                SQL = SQL + " IDGruppoControllo=" + IDGruppoControllo + "   AND";
                SQL = SQL + " IDControllo=" + IDControllo;

                cmd = new OleDbCommand(SQL, con);
                adp = new OleDbDataAdapter(cmd);
                adp.Fill(ds);
                cmd = null;
                adp = null;
                con.Close();
                con = null;
                AnagraficaGruppoTemplateControlli = ds;

                RitornoVal = true;

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                // Copies the exception into the VB Err object so that the following CaricaErrore
                // can read its Number and Description; this call must come first.
                ProjectData.SetProjectError(ex);
                this.CaricaErrore();
                RitornoVal = false;
            }
            return RitornoVal;
        }
        /// <summary>
        /// Lists every control of one template group. Each row has a KEY, the group description as
        /// DESCSTATO, the control description as DESCVALORE and the image path as IMG, with both
        /// descriptions read in the requested language.
        /// </summary>
        public bool CaricaControlliTemplate(int IDGruppoTemplate, string IndiceLingua)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            DataSet ds;
            string SQL = "";
            MyModule myfunctions = new MyModule();
            bool RitornoVal;
            try
            {
                AzzeraErrore();
                ds = new DataSet();
                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";




                // In Access SQL the & operator joins values as text, so IDs 3, 2 and 5 give the
                // KEY "3_2_5". The language column name is "Descrizione" followed by the
                // PulisciIndiceLingua result.
                SQL = SQL + " SELECT GruppoTemplateControlli.IDGruppoTemplate &  '_' & GruppoTemplateControlli.IDGruppoControllo & '_' & GruppoTemplateControlli.IDControllo as [KEY], GruppoControlli.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DESCSTATO, GruppoTemplateControlli.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DESCVALORE, GruppoTemplateControlli.PathImg AS IMG";
                SQL = SQL + " FROM  (GruppoTemplateControlli left join GruppoControlli on GruppoTemplateControlli.IDGruppoTemplate=GruppoControlli.IDGruppoTemplate and GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) ";
                // The filter is on the joined GruppoControlli column, which is null for unmatched
                // rows, so only controls that have a matching GruppoControlli row are returned.
                SQL = SQL + " WHERE GruppoControlli.IDGruppoTemplate = " + IDGruppoTemplate;
                SQL = SQL + " ORDER BY GruppoTemplateControlli.IDGruppoControllo, GruppoTemplateControlli.IDControllo ";

                cmd = new OleDbCommand(SQL, con);
                adp = new OleDbDataAdapter(cmd);
                adp.Fill(ds);
                cmd = null;
                adp = null;
                con.Close();
                con = null;
                AnagraficaGruppoTemplateControlli = ds;

                RitornoVal = true;

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                this.CaricaErrore();
                RitornoVal = false;
            }
            return RitornoVal;
        }
        /// <summary>
        /// Uses the same join, filter and order as CaricaControlliTemplate. Here KEY is built from
        /// CodiceGruppo and the control name, so 7 and "Lamp1" give "7_Lamp1", and the numeric key
        /// moves to KEY1. WarningPage, Blinking and Sound are also returned.
        /// </summary>
        public bool CaricaControlliTemplate1(int IDGruppoTemplate, string IndiceLingua)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            DataSet ds;
            string SQL = "";
            MyModule myfunctions = new MyModule();
            bool RitornoVal;
            try
            {
                AzzeraErrore();
                ds = new DataSet();
                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " SELECT  GruppoControlli.CodiceGruppo &  '_' & GruppoTemplateControlli.Controllo as  [KEY], GruppoControlli.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DESCSTATO, GruppoTemplateControlli.Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " as DESCVALORE, GruppoTemplateControlli.PathImg AS IMG, GruppoTemplateControlli.WarningPage, GruppoTemplateControlli.IDGruppoTemplate &  '_' & GruppoTemplateControlli.IDGruppoControllo & '_' & GruppoTemplateControlli.IDControllo as [KEY1], GruppoTemplateControlli.Blinking, GruppoTemplateControlli.Sound";
                SQL = SQL + " FROM  (GruppoTemplateControlli left join GruppoControlli on GruppoTemplateControlli.IDGruppoTemplate=GruppoControlli.IDGruppoTemplate and GruppoTemplateControlli.IDGruppoControllo=GruppoControlli.IDGruppo) ";
                SQL = SQL + " WHERE GruppoControlli.IDGruppoTemplate = " + IDGruppoTemplate;
                SQL = SQL + " ORDER BY GruppoTemplateControlli.IDGruppoControllo, GruppoTemplateControlli.IDControllo ";

                cmd = new OleDbCommand(SQL, con);
                adp = new OleDbDataAdapter(cmd);
                adp.Fill(ds);
                cmd = null;
                adp = null;
                con.Close();
                con = null;
                AnagraficaGruppoTemplateControlli = ds;

                RitornoVal = true;

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                this.CaricaErrore();
                RitornoVal = false;
            }
            return RitornoVal;
        }
        /// <summary>
        /// Returns the PathIMG of the first control, ordered by group and then by control, among
        /// the controls of the group linked to the given template. When no row matches, Rows[0]
        /// throws, and the catch records the error and returns "". A null PathIMG also yields ""
        /// through DBNull.ToString.
        /// </summary>
        public string CaricaIMGDefault(string IDTemplate)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            DataSet ds;
            string SQL = "";
            MyModule myfunctions = new MyModule();
            try
            {
                AzzeraErrore();
                ds = new DataSet();
                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " SELECT Top 1  PathIMG FROM (GruppoTemplateControlli left Join Template on GruppoTemplateControlli.IDGruppoTemplate= template.IDGruppo) ";
                SQL = SQL + " where Template.IDtemplate = ?";
                SQL = SQL + " order by idGruppoControllo, idcontrollo ";

                cmd = new OleDbCommand(SQL, con);
                // OLE DB ignores parameter names and binds values in the order the question marks
                // appear; a null ID is sent as an empty string.
                cmd.Parameters.AddWithValue("?", IDTemplate ?? "");
                adp = new OleDbDataAdapter(cmd);
                adp.Fill(ds);
                cmd = null;
                adp = null;
                con.Close();
                con = null;

                return ds.Tables[0].Rows[0]["PathIMG"].ToString();

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                this.CaricaErrore();
                return "";
            }
        }
        /// <summary>
        /// Returns the IDControllo of a row that matches the control name within the given template
        /// and control group, and 0 when none matches or the query fails. There is no ORDER BY, so
        /// if several rows match, the first one the provider returns wins.
        /// </summary>
        public int TrovaIdentificatoreControllo(int IDGruppoTemplate, int IDGruppoControllo, string Controllo)
        {
            OleDbConnection con;
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            DataSet ds;
            string SQL;
            MyModule myfunctions;
            int RitornoVal;

            try
            {
                con = new OleDbConnection();
                SQL = "";
                myfunctions = new MyModule();

                AzzeraErrore();
                ds = new DataSet();

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " SELECT * FROM GruppoTemplateControlli WHERE";
                SQL = SQL + " IDGruppoTemplate=" + IDGruppoTemplate + "   AND";
                SQL = SQL + " IDGruppoControllo=" + IDGruppoControllo + "   AND";
                SQL = SQL + " Controllo=?";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", Controllo ?? "");
                adp = new OleDbDataAdapter(cmd);
                adp.Fill(ds);
                cmd = null;
                adp = null;
                con.Close();
                con = null;
                if (ds.Tables[0].Rows.Count == 0)
                {
                    RitornoVal = 0;
                }
                else
                {
                    RitornoVal = Convert.ToInt32(ds.Tables[0].Rows[0]["IDControllo"]);
                }

            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                this.CaricaErrore();
                RitornoVal = 0;
            }

            return RitornoVal;
        }
        /// <summary>
        /// Works like the three-argument overload and also returns the language-specific
        /// description through Descr. DescrizioneBreve and DescrizioneLunga are both read from the
        /// same language column. Descr is set to "" when no row matches, and it keeps its incoming
        /// value when an exception is caught.
        /// </summary>
        public int TrovaIdentificatoreControllo(int IDGruppoTemplate, int IDGruppoControllo, string Controllo, string IndiceLingua, ref string Descr)
        {
            System.Data.OleDb.OleDbConnection ConnObj;
            System.Data.OleDb.OleDbCommand oCmd;
            System.Data.OleDb.OleDbDataAdapter oAdapter;
            System.Data.DataSet oDS;
            string SQLStmt;
            MyModule Mod;

            try
            {
                ConnObj = new System.Data.OleDb.OleDbConnection();
                SQLStmt = "";
                Mod = new MyModule();
                AzzeraErrore();
                oDS = new System.Data.DataSet();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                SQLStmt += " SELECT IDGruppoTemplate, IDGruppoControllo, IDControllo, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua) + " AS DescrizioneBreve, Descrizione" + ClassAnagraficaGruppoTemplate.PulisciIndiceLingua(IndiceLingua);
                SQLStmt += " AS DescrizioneLunga, Controllo, PathImg, Blinking, WarningPage, Page, Sound, Priorita FROM GruppoTemplateControlli WHERE";
                SQLStmt += " IDGruppoTemplate=" + IDGruppoTemplate + "   AND";
                SQLStmt += " IDGruppoControllo=" + IDGruppoControllo + "   AND";
                SQLStmt += " Controllo=?";
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                // The name "@Controllo" has no effect under OLE DB; the value binds to the single
                // question mark by position.
                oCmd.Parameters.AddWithValue("@Controllo", Controllo ?? "");
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(oDS);
                oCmd = null;
                oAdapter = null;
                ConnObj.Close();
                ConnObj = null;
                if ((oDS.Tables[0].Rows.Count == 0))
                {
                    Descr = "";
                    return 0;
                }
                else
                {
                    Descr = oDS.Tables[0].Rows[0]["DescrizioneBreve"].ToString();
                    return Convert.ToInt32(oDS.Tables[0].Rows[0]["IDControllo"]);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                CaricaErrore();
                return 0;
            }
        }
        /// <summary>
        /// Creates an empty page file and flags the control row. IDs "3", "2" and "5" create
        /// &lt;data path&gt;\Pages\3_2_5.htm and store \Pages\3_2_5.htm in Page. File.Create
        /// truncates an existing file, so calling this again empties a page that already has
        /// content.
        /// </summary>
        public void SetWarningPage(string IDGruppoTemplate, string IDGruppoControllo, string IDControllo)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";
            string PathFilePagina;
            string PathFileName;
            FileStream fs;
            try
            {
                // The database keeps this path relative to the data folder, while the disk path
                // built from PathFileName below is absolute.
                PathFilePagina = "\\Pages\\" + IDGruppoTemplate + "_" + IDGruppoControllo + "_" + IDControllo + ".htm";
                PathFileName = IDGruppoTemplate + "_" + IDGruppoControllo + "_" + IDControllo + ".htm";
                AzzeraErrore();
                // The file is written before the UPDATE runs, so if the update fails the empty
                // file remains on disk.
                fs = File.Create(myfunctions.gPercorsoData() + "\\Pages\\" + PathFileName);
                fs.Close();

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";
                SQL = SQL + " UPDATE GruppoTemplateControlli SET WarningPage=true, Page = ?";
                SQL = SQL + " WHERE  IDGruppoTemplate=?";
                SQL = SQL + " AND  IDGruppoControllo=?";
                SQL = SQL + " AND  IDControllo=?";

                cmd = new OleDbCommand(SQL, con);
                // The values must be added in the same order as the question marks: Page first,
                // then the three key columns.
                cmd.Parameters.AddWithValue("?", PathFilePagina);
                cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                cmd.Parameters.AddWithValue("?", IDControllo ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                CaricaErrore();
            }
        }
        /// <summary>
        /// Stores FileName as given in the Sound column of one control row; no file is checked or
        /// copied.
        /// </summary>
        public void SetSound(string IDGruppoTemplate, string IDGruppoControllo, string IDControllo, string FileName)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";

            try
            {
                AzzeraErrore();

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";
                SQL = SQL + " UPDATE GruppoTemplateControlli SET Sound = ?";
                SQL = SQL + " WHERE  IDGruppoTemplate=?";
                SQL = SQL + " AND  IDGruppoControllo=?";
                SQL = SQL + " AND  IDControllo=?";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", FileName ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                cmd.Parameters.AddWithValue("?", IDControllo ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                CaricaErrore();
            }
        }
        /// <summary>
        /// Creates an empty page for one instance, identified by five values, and records it in
        /// EccezioniPage. For example "1", "4", "A", "2" and "5" give the file 1_4_A_2_5.htm. The
        /// INSERT adds a row on every call, and nothing here checks for an existing one.
        /// </summary>
        public void SetWarningPageEccezione(string IDRete, string IDCentrale, string Identificatore, string IDGruppoControllo, string IDControllo)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";
            string PathFilePagina;
            string PathFileName;
            FileStream fs;
            try
            {
                PathFilePagina = "\\Pages\\" + IDRete + "_" + IDCentrale + "_" + Identificatore + "_" + IDGruppoControllo + "_" + IDControllo + ".htm";
                PathFileName = IDRete + "_" + IDCentrale + "_" + Identificatore + "_" + IDGruppoControllo + "_" + IDControllo + ".htm";
                AzzeraErrore();
                fs = File.Create(myfunctions.gPercorsoData() + "\\Pages\\" + PathFileName);
                fs.Close();

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + "INSERT INTO EccezioniPage(IDRete, IDCentrale, Identificatore, IDGruppoControllo, IDControllo, Page) values (";
                // Here the values are turned into SQL literals by SQLFormatIntVal for the four
                // numeric columns and by SQLFormatTextVal for Identificatore and the page path,
                // rather than being bound as parameters.
                SQL = SQL + myfunctions.SQLFormatIntVal(IDRete) + ",";
                SQL = SQL + myfunctions.SQLFormatIntVal(IDCentrale) + ",";
                SQL = SQL + myfunctions.SQLFormatTextVal(Identificatore) + ",";
                SQL = SQL + myfunctions.SQLFormatIntVal(IDGruppoControllo) + ",";
                SQL = SQL + myfunctions.SQLFormatIntVal(IDControllo) + ",";
                SQL = SQL + myfunctions.SQLFormatTextVal(PathFilePagina) + ")";

                cmd = new OleDbCommand(SQL, con);
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                CaricaErrore();
            }
        }
        /// <summary>
        /// Returns 0 on success and 1 on any failure. The bare catch leaves CodiceErrore and
        /// MessaggioErrore as AzzeraErrore set them.
        /// </summary>
        public byte RimuoviPaginaEccezione(string IDRete, string IDCentrale, string Identificatore, string IDGruppoControllo, string IDControllo)
        {

            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";
            string PathFileName;

            byte RitornoVal;
            try
            {
                PathFileName = IDRete + "_" + IDCentrale + "_" + Identificatore + "_" + IDGruppoControllo + "_" + IDControllo + ".htm";
                AzzeraErrore();
                // File.Delete does not throw when the file is missing, so an absent page still
                // lets the row be deleted. If the delete does throw, the method returns 1 and the
                // row stays.
                File.Delete(myfunctions.gPercorsoData() + "\\Pages\\" + PathFileName);

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " DELETE FROM EccezioniPage";
                SQL = SQL + " WHERE  IDRete = ?";
                SQL = SQL + " AND  IDCentrale = ?";
                SQL = SQL + " AND  Identificatore = ?";
                SQL = SQL + " AND  IDGruppoControllo = ?";
                SQL = SQL + " AND  IDControllo = ?";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", IDRete ?? "");
                cmd.Parameters.AddWithValue("?", IDCentrale ?? "");
                cmd.Parameters.AddWithValue("?", Identificatore ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                cmd.Parameters.AddWithValue("?", IDControllo ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();
                RitornoVal = 0;
            }
            catch
            {
                RitornoVal = 1;
            }
            return RitornoVal;
        }
        /// <summary>
        /// Takes two separate key sets. The last five arguments select the exception page, which is
        /// removed first; if that returns 1, this method returns 1 at once and leaves the template
        /// page and its row untouched. Otherwise it deletes the template page file and clears the
        /// row.
        /// </summary>
        public byte DelWarningPage(string IDGruppoTemplate, string IDGruppoControllo, string IDControllo, string IDRete, string IDCentrale, string Identificatore, string IDGruppoControllo1, string IDControllo1)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";
            string PathFileName;
            byte RitornoVal;

            try
            {
                PathFileName = IDGruppoTemplate + "_" + IDGruppoControllo + "_" + IDControllo + ".htm";
                AzzeraErrore();

                if (RimuoviPaginaEccezione(IDRete, IDCentrale, Identificatore, IDGruppoControllo1, IDControllo1) == 1)
                {
                    return 1;
                }

                File.Delete(myfunctions.gPercorsoData() + "\\Pages\\" + PathFileName);

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                // Sound is cleared together with the page, so any file name stored by SetSound is
                // lost here.
                SQL = SQL + " UPDATE GruppoTemplateControlli SET WarningPage=false, Page = '', Sound=''";
                SQL = SQL + " WHERE  IDGruppoTemplate=?";
                SQL = SQL + " AND  IDGruppoControllo=?";
                SQL = SQL + " AND  IDControllo=?";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                cmd.Parameters.AddWithValue("?", IDControllo ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();
                RitornoVal = 0;
            }
            catch
            {
                RitornoVal = 1;
            }
            return RitornoVal;
        }
        /// <summary>
        /// Sets Blinking on the given control and also on control 1 of the same group. For example,
        /// group 2 with control 5 flags rows 5 and 1.
        /// </summary>
        public void SetBlinkingObject(string IDGruppoTemplate, string IDGruppoControllo, string IDControllo)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            MyModule myfunctions = new MyModule();
            string SQL = "";

            try
            {
                AzzeraErrore();

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " UPDATE GruppoTemplateControlli SET Blinking=true";
                SQL = SQL + " WHERE  IDGruppoTemplate=?";
                SQL = SQL + " AND  IDGruppoControllo=?";
                // The parentheses are needed: without them AND binds tighter than OR, and every
                // row with IDControllo=1 in every group would be updated.
                SQL = SQL + " AND  (IDControllo=? or IDControllo=1)";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                cmd.Parameters.AddWithValue("?", IDControllo ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;

                con.Close();

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                CaricaErrore();
            }
        }
        /// <summary>
        /// Clears Blinking on the given control, then looks for any other control in the group,
        /// apart from control 1, that still blinks. Control 1 is cleared only when none is found.
        /// For example, with controls 2 and 3 blinking, removing 2 keeps control 1 set, and
        /// removing 3 afterwards clears it.
        /// </summary>
        public void DelBlinkingObject(string IDGruppoTemplate, string IDGruppoControllo, string IDControllo)
        {
            OleDbConnection con = new OleDbConnection();
            OleDbCommand cmd;
            OleDbDataAdapter adp;
            MyModule myfunctions = new MyModule();
            DataSet ds;

            string SQL = "";
            bool TrovatoBlinking = false;
            try
            {
                AzzeraErrore();

                myfunctions.ApriConnessione(ref con, "", "");

                SQL = "";

                SQL = SQL + " UPDATE GruppoTemplateControlli SET Blinking=false";
                SQL = SQL + " WHERE  IDGruppoTemplate=?";
                SQL = SQL + " AND  IDGruppoControllo=?";
                SQL = SQL + " AND  IDControllo=?";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                cmd.Parameters.AddWithValue("?", IDControllo ?? "");
                cmd.ExecuteNonQuery();
                cmd = null;


                ds = new DataSet();

                SQL = "";

                SQL = SQL + " SELECT * FROM GruppoTemplateControlli";
                SQL = SQL + " WHERE  IDGruppoTemplate=?";
                SQL = SQL + " AND  IDGruppoControllo=?";
                // Control 1 is excluded so that its own flag does not count as a remaining
                // blinking control.
                SQL = SQL + " AND  IDControllo<>1";
                SQL = SQL + " AND  Blinking=true";

                cmd = new OleDbCommand(SQL, con);
                cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                adp = new OleDbDataAdapter(cmd);
                // Fill leaves an already open connection open, so the conditional UPDATE below can
                // reuse it.
                adp.Fill(ds);
                cmd = null;

                adp = null;

                if (ds.Tables[0].Rows.Count == 0)
                {
                    TrovatoBlinking = false;
                }
                else
                {
                    TrovatoBlinking = true;
                }

                if (TrovatoBlinking == false)
                {
                    SQL = "";

                    SQL = SQL + " UPDATE GruppoTemplateControlli SET Blinking=false";
                    SQL = SQL + " WHERE  IDGruppoTemplate=?";
                    SQL = SQL + " AND  IDGruppoControllo=?";
                    SQL = SQL + " AND  IDControllo=1";

                    cmd = new OleDbCommand(SQL, con);
                    cmd.Parameters.AddWithValue("?", IDGruppoTemplate ?? "");
                    cmd.Parameters.AddWithValue("?", IDGruppoControllo ?? "");
                    cmd.ExecuteNonQuery();
                    cmd = null;
                }
                con.Close();
                con = null;

            }
            catch (Exception ex)
            {
                if (con != null) con.Close();
                ProjectData.SetProjectError(ex);
                CaricaErrore();
            }
        }
        /// <summary>
        /// Called at the start of every public method, so the error fields describe only the latest
        /// call.
        /// </summary>
        void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }
            this.CodiceErrore = 0;
            this.MessaggioErrore = "";
        }
        void CaricaErrore()
        {
            // Information.Err returns the Err object that ProjectData.SetProjectError filled in
            // the calling catch block.
            Err = Information.Err();
            if (Err != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }
}
