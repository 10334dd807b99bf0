/*
 * Holds the program-wide settings record: five serial/TCP settings slots and a pair of language
 * string lists. Three record classes follow, for the LOG, GruppoTemplateControlli and RETI tables.
 * Each record class opens its connection through MyModule.ApriConnessione and builds the SQL text
 * by string concatenation. Each one fills a DataSet, or runs a single statement, and closes the
 * connection again. Each reports success as a bool and resets CodiceErrore and MessaggioErrore at
 * the start of every call.
 */
using System;
using Microsoft.VisualBasic;

namespace Monitor
{


    /// <summary>
    /// Shared settings record: the comm settings array, the data path, the language index and the
    /// global string lists.
    /// </summary>
    public class globaldatatype
    {
        public SerialTCPSettings[] CommSettings;
        public string path_data;
        public string indice_lingua;
        public StringheGlobaliType StringheGlobali;

        /// <summary>
        /// An instance field, not a constant; the constructor reads it as the length of
        /// CommSettings, so changing it resizes the array.
        /// </summary>
        public byte MAX_NUM_TIPI_CENTRALE = 5;

        public globaldatatype()
        {
            StringheGlobali = new StringheGlobaliType();
            // SerialTCPSettings is a struct, so every one of the five elements already exists with
            // default field values; no per-slot allocation is needed.
            CommSettings = new SerialTCPSettings[MAX_NUM_TIPI_CENTRALE];

            for (byte i = 0; i < MAX_NUM_TIPI_CENTRALE; i++)
            {
                // Indexing a struct array gives the element itself, so this assignment writes into
                // the stored slot rather than into a copy.
                CommSettings[i].SerialeLocale = new SerialTCPSettings.Locale();
            }
        }

        /// <summary>
        /// Connection parameters for one slot, covering both TCP (address and credentials) and a
        /// local serial port (the nested Locale).
        /// </summary>
        public struct SerialTCPSettings
        {
            public int TipoComm;
            public Byte SecureSI;
            public int LenFrame;
            public int MaxTent;
            public int TimeOut;
            public string IPAddress;
            public string UserNameTCP;
            public string PasswordTCP;
            /// <summary>
            /// Serial port parameters, typed with the System.IO.Ports enums for stop bits,
            /// handshake and parity.
            /// </summary>
            public struct Locale
            {
                public string NumPorta;
                public System.IO.Ports.StopBits StopBit;
                public System.IO.Ports.Handshake HandShake;
                public System.IO.Ports.Parity Parity;
                public int DataBits;
                public int BaudRate;
            }
            public Locale SerialeLocale;
            public bool Convertitore;
            public Int16 Livello;
        }

        /// <summary>
        /// Two parallel untyped lists; the code shown only creates them empty, so their contents
        /// and pairing are set elsewhere.
        /// </summary>
        public class StringheGlobaliType
        {
            public System.Collections.ArrayList stringhelingua;
            public System.Collections.ArrayList stringhelinguaInd;

            public StringheGlobaliType()
            {
                stringhelingua = new System.Collections.ArrayList();
                stringhelinguaInd = new System.Collections.ArrayList();
            }
        }
    }

    /// <summary>
    /// Record wrapper for the LOG table: Carica reads rows into AnagraficaLog, Salva writes
    /// UDTAnagraficaLog, and Elimina deletes by id.
    /// </summary>
    public class ClassAnagraficaLog
    {
        private System.Data.DataSet mvarAnagraficaLog;
        private string mvarUdl;
        private UDT_AnagraficaLog mvarUDTAnagraficaLog;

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
        /// Only read, behind null checks, by AzzeraErrore and CaricaErrore; this class never
        /// assigns it.
        /// </summary>
        private ErrObject Err;

        /// <summary>
        /// Set to 0 by AzzeraErrore at the start of each database method; CaricaErrore overwrites
        /// it only when Err is non-null.
        /// </summary>
        public long CodiceErrore;
        public string MessaggioErrore;

        public string UDL
        {
            get { return mvarUdl; }
            set
            {
                mvarUdl = value;
            }
        }

        public UDT_AnagraficaLog UDTAnagraficaLog
        {
            get { return mvarUDTAnagraficaLog; }
            set
            {
                mvarUDTAnagraficaLog = value;
            }
        }

        public System.Data.DataSet AnagraficaLog
        {
            get { return mvarAnagraficaLog; }
            set
            {
                mvarAnagraficaLog = value;
            }
        }
        /// <summary>
        /// Loads LOG rows into a fresh DataSet and replaces AnagraficaLog with it; IDLog 0 means no
        /// filter, so every row is loaded.
        /// </summary>
        public bool Carica(int IDLog)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand oCmd;
            System.Data.OleDb.OleDbDataAdapter oAdapter;
            System.Data.DataSet oDS;
            string SQLStmt;
            MyModule Mod = new MyModule();

            try
            {
                AzzeraErrore();
                oDS = new System.Data.DataSet();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                SQLStmt += " SELECT * FROM LOG ";
                // Zero is the "all rows" sentinel, so a genuine IDLog of 0 can never be loaded on
                // its own.
                if (IDLog != 0)
                {
                    SQLStmt += " WHERE IDLog=" + IDLog;
                }
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(oDS);
                oCmd = null;
                oAdapter = null;
                ConnObj.Close();
                ConnObj = null;
                // Assigned only after Fill succeeds; on an exception the previous DataSet is kept
                // and false is returned.
                AnagraficaLog = oDS;
                return true;
            }
            catch
            {
                CaricaErrore();
                return false;
            }
        }


        /// <summary>
        /// Upserts UDTAnagraficaLog: it first selects by its IDLog, then runs an INSERT if no row
        /// matched, otherwise an UPDATE. The UDL parameter is not read.
        /// </summary>
        public bool Salva(string UDL)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand oCmd;
            System.Data.OleDb.OleDbDataAdapter oAdapter;
            System.Data.DataSet ODS = new System.Data.DataSet();
            string SQLStmt;
            bool trovato = false;
            MyModule Mod = new MyModule();
            int IDLog = 0;

            try
            {
                AzzeraErrore();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                SQLStmt = "SELECT * FROM LOG WHERE IDLog=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDLog.ToString());
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(ODS);
                // The row count alone decides the branch: 0 rows means insert, 1 or more means
                // update.
                if ((ODS.Tables[0].Rows.Count == 0))
                {
                    trovato = false;
                }
                else
                {
                    trovato = true;
                }
                oCmd = null;
                oAdapter = null;
                if (!trovato)
                {
                    // The inserted row takes the id returned by GetMaxID, not
                    // UDTAnagraficaLog.IDLog, and the struct is not updated with the new id.
                    IDLog = Mod.GetMaxID("Log", "IDLog");

                    SQLStmt = "";
                    // Thirteen columns are listed, so exactly thirteen comma-separated values must
                    // follow; the Data member of the struct is not among them.
                    SQLStmt += "INSERT INTO LOG(IDLog, IDRete, IDCentrale, Identificatore, IDGruppoTemplate, IDGruppoControllo, CodiceGruppo, IDControllo, CodiceControllo, TipoCentrale, [Field1], [Field2], [Field3]) values (";
                    SQLStmt += Mod.SQLFormatIntVal(IDLog.ToString()) + ",";
                    SQLStmt += Mod.SQLFormatIntVal(UDTAnagraficaLog.IDRete.ToString()) + ",";
                    SQLStmt += Mod.SQLFormatIntVal(UDTAnagraficaLog.IDCentrale.ToString()) + ",";
                    SQLStmt += Mod.SQLFormatTextVal(UDTAnagraficaLog.Identificatore) + ",";
                    SQLStmt += Mod.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoTemplate.ToString()) + ",";
                    SQLStmt += Mod.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoControllo.ToString()) + ",";
                    SQLStmt += Mod.SQLFormatTextVal(UDTAnagraficaLog.CodiceGruppo) + ",";
                    SQLStmt += Mod.SQLFormatIntVal(UDTAnagraficaLog.IDControllo.ToString()) + ",";
                    SQLStmt += Mod.SQLFormatTextVal(UDTAnagraficaLog.CodiceControllo) + ",";
                    SQLStmt += Mod.SQLFormatIntVal(UDTAnagraficaLog.TipoCentrale.ToString()) + ",";
                    // A null text field is written as the empty literal '' instead of going
                    // through SQLFormatTextVal; the last one also closes the VALUES parenthesis.
                    if ((UDTAnagraficaLog.Field1 != null))
                    {
                        SQLStmt += Mod.SQLFormatTextVal(UDTAnagraficaLog.Field1) + ",";
                    }
                    else
                    {
                        SQLStmt += "'',";
                    }
                    if ((UDTAnagraficaLog.Field2 != null))
                    {
                        SQLStmt += Mod.SQLFormatTextVal(UDTAnagraficaLog.Field2) + ",";
                    }
                    else
                    {
                        SQLStmt += "'',";
                    }
                    if ((UDTAnagraficaLog.Field3 != null))
                    {
                        SQLStmt += Mod.SQLFormatTextVal(UDTAnagraficaLog.Field3) + ")";
                    }
                    else
                    {
                        SQLStmt += "'')";
                    }
                }
                else
                {
                    // Rewrites every column except IDLog, matching the row by the struct's IDLog;
                    // null Field1 to Field3 become ''.
                    SQLStmt = "";
                    SQLStmt += "UPDATE LOG set IDRete=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDRete.ToString());
                    SQLStmt += ", IDCentrale=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDCentrale.ToString());
                    SQLStmt += ", Identificatore=" + Mod.SQLFormatTextVal(UDTAnagraficaLog.Identificatore);
                    SQLStmt += ", IDGruppoTemplate=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoTemplate.ToString());
                    SQLStmt += ", IDGruppoControllo=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDGruppoControllo.ToString());
                    SQLStmt += ", CodiceGruppo=" + Mod.SQLFormatTextVal(UDTAnagraficaLog.CodiceGruppo);
                    SQLStmt += ", IDControllo=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDControllo.ToString());
                    SQLStmt += ", CodiceControllo=" + Mod.SQLFormatTextVal(UDTAnagraficaLog.CodiceControllo);
                    SQLStmt += ", TipoCentrale=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.TipoCentrale.ToString());
                    if ((UDTAnagraficaLog.Field1 != null))
                    {
                        SQLStmt += ", [Field1]=" + Mod.SQLFormatTextVal(UDTAnagraficaLog.Field1);
                    }
                    else
                    {
                        SQLStmt += ", [Field1]=''";
                    }
                    if ((UDTAnagraficaLog.Field2 != null))
                    {
                        SQLStmt += ", [Field2]=" + Mod.SQLFormatTextVal(UDTAnagraficaLog.Field2);
                    }
                    else
                    {
                        SQLStmt += ", [Field2]=''";
                    }
                    if ((UDTAnagraficaLog.Field3 != null))
                    {
                        SQLStmt += ", [Field3]=" + Mod.SQLFormatTextVal(UDTAnagraficaLog.Field3);
                    }
                    else
                    {
                        SQLStmt += ", [Field3]=''";
                    }
                    SQLStmt += " where IDLog=" + Mod.SQLFormatIntVal(UDTAnagraficaLog.IDLog.ToString());
                }
                // One command serves both branches, because SQLStmt now holds either the INSERT or
                // the UPDATE text.
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oCmd.ExecuteNonQuery();
                oCmd = null;
                ODS = null;
                ConnObj.Close();
                UDTAnagraficaLog = mvarUDTAnagraficaLog;
                ConnObj = null;
                return true;
            }
            catch
            {
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Deletes the LOG row with the given IDLog and returns true even when no row matched. The
        /// UDL parameter is not read.
        /// </summary>
        public bool Elimina(string UDL, int IDLog)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand oCmd;
            MyModule Mod = new MyModule();
            string SQLStmt = "";

            try
            {
                AzzeraErrore();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                SQLStmt = SQLStmt + "DELETE FROM LOG WHERE IDLog=" + Mod.SQLFormatIntVal(Convert.ToString(IDLog));
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oCmd.ExecuteNonQuery();
                oCmd = null;
                ConnObj.Close();
                return true;
            }
            catch
            {
                // Unlike Carica and Salva, this catch does not call CaricaErrore, so after a
                // failure CodiceErrore stays at the 0 set by AzzeraErrore.
                return false;
            }
        }

        /// <summary>
        /// Called first in each database method so that error fields from an earlier call do not
        /// survive into this one.
        /// </summary>
        void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }

            CodiceErrore = 0;
            MessaggioErrore = "";
        }

        /// <summary>
        /// Copies the error number and text only when Err is set; otherwise the values reset by
        /// AzzeraErrore remain.
        /// </summary>
        void CaricaErrore()
        {
            if (Err != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }

    /// <summary>
    /// Record wrapper for GruppoTemplateControlli rows, keyed by template group, control group and
    /// control id.
    /// </summary>
    public class ClassAnagraficaGruppoTemplateControlli
    {
        private System.Data.DataSet mvarAnagraficaGruppoTemplateControlli;
        private string mvarUdl;
        private UDT_AnagraficaGruppoTemplateControlli mvarUDTAnagraficaGruppoTemplateControlli;

        public struct UDT_AnagraficaGruppoTemplateControlli
        {
            public int IDGruppoTemplate;
            public int IDGruppoControllo;
            public int IDControllo;
            public string DescrizioneBreve;
            public string DescrizioneLunga;
            public string Controllo;
            public string PathImg;
            public bool Blinking;
            public bool WarningPage;
            public string Page;
            public int Priorita;

        }
        private ErrObject Err;

        public long CodiceErrore;
        public string MessaggioErrore;

        public string UDL
        {
            get { return mvarUdl; }
            set { mvarUdl = value; }
        }

        public UDT_AnagraficaGruppoTemplateControlli UDTAnagraficaGruppoTemplateControlli
        {
            get { return mvarUDTAnagraficaGruppoTemplateControlli; }
            set { mvarUDTAnagraficaGruppoTemplateControlli = value; }
        }

        public System.Data.DataSet AnagraficaGruppoTemplateControlli
        {
            get { return mvarAnagraficaGruppoTemplateControlli; }
            set { mvarAnagraficaGruppoTemplateControlli = value; }
        }

        /// <summary>
        /// Loads the rows matching all three ids, joined with AND; unlike the LOG class, zero
        /// values are not treated as wildcards.
        /// </summary>
        public bool Carica(int IDGruppoTemplate, int IDGruppoControllo, int IDControllo)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand oCmd;
            System.Data.OleDb.OleDbDataAdapter oAdapter;
            System.Data.DataSet oDS;
            string SQLStmt;
            MyModule Mod = new MyModule();

            try
            {
                AzzeraErrore();
                oDS = new System.Data.DataSet();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                SQLStmt += " SELECT * FROM GruppoTemplateControlli WHERE";
                SQLStmt += " IDGruppoTemplate=" + IDGruppoTemplate + "   AND";
                SQLStmt += " IDGruppoControllo=" + IDGruppoControllo + "   AND";
                SQLStmt += " IDControllo=" + IDControllo;
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(oDS);
                oCmd = null;
                oAdapter = null;
                ConnObj.Close();
                ConnObj = null;
                AnagraficaGruppoTemplateControlli = oDS;
                return true;
            }
            catch
            {
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Looks up a control by its Controllo code inside a template group and control group. It
        /// returns the IDControllo of the first matching row and sets Descr from it; 0 means not
        /// found or failed.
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
                // IndiceLingua is appended to a column name. For example, "2" selects Descrizione2
                // twice, aliased as both DescrizioneBreve and DescrizioneLunga.
                SQLStmt += " SELECT IDGruppoTemplate, IDGruppoControllo, IDControllo, Descrizione" + IndiceLingua + " AS DescrizioneBreve, Descrizione" + IndiceLingua;
                SQLStmt += " AS DescrizioneLunga, Controllo, PathImg, Blinking, WarningPage, Page, Sound, Priorita FROM GruppoTemplateControlli WHERE";
                SQLStmt += " IDGruppoTemplate=" + IDGruppoTemplate + "   AND";
                SQLStmt += " IDGruppoControllo=" + IDGruppoControllo + "   AND";
                // Controllo is bound as a positional OleDb parameter; "?" placeholders are matched
                // by order, not by the name given in AddWithValue.
                SQLStmt += " Controllo=?";
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                // A null Controllo is sent as an empty string.
                oCmd.Parameters.AddWithValue("@Controllo", Controllo ?? "");
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(oDS);
                oCmd = null;
                oAdapter = null;
                ConnObj.Close();
                ConnObj = null;
                // With no match Descr is cleared and 0 returned; when several rows match, only the
                // first one returned is used.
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
            catch
            {
                // On an exception Descr is left unchanged and 0 is returned, the same value as
                // "not found", so callers cannot tell the two apart from the result.
                CaricaErrore();
                return 0;
            }
        }

        void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }

            CodiceErrore = 0;
            MessaggioErrore = "";
        }

        void CaricaErrore()
        {
            if (Err != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }


    /// <summary>
    /// Record wrapper for the RETI table; only loading is provided here.
    /// </summary>
    public class ClassAnagraficaReti
    {
        private System.Data.DataSet mvarAnagraficaReti;
        private string mvarUdl;
        private UDT_AnagraficaReti mvarUDTAnagraficaReti;

        public struct UDT_AnagraficaReti
        {
            public int IDRete;
            public string Descrizione;
            public string TipoConnessione;
            public string PathDriver;
            public int OffsetPortPC;
            public string UserName;
            public string Password;
            public int Tipo;
        }
        private ErrObject Err;

        public long CodiceErrore;
        public string MessaggioErrore;

        public string UDL
        {
            get { return mvarUdl; }
            set
            {
                mvarUdl = value;
            }
        }

        public UDT_AnagraficaReti UDTAnagraficaReti
        {
            get { return mvarUDTAnagraficaReti; }
            set
            {
                mvarUDTAnagraficaReti = value;
            }
        }

        public System.Data.DataSet AnagraficaReti
        {
            get { return mvarAnagraficaReti; }
            set
            {
                mvarAnagraficaReti = value;
            }
        }
        /// <summary>
        /// Loads one RETI row by IDRete, or every row when IDRete is 0.
        /// </summary>
        public bool Carica(int IDRete)
        {
            System.Data.OleDb.OleDbConnection ConnObj = new System.Data.OleDb.OleDbConnection();
            System.Data.OleDb.OleDbCommand oCmd;
            System.Data.OleDb.OleDbDataAdapter oAdapter;
            System.Data.DataSet oDS;
            string SQLStmt;
            MyModule Mod = new MyModule();

            try
            {
                AzzeraErrore();
                oDS = new System.Data.DataSet();
                Mod.ApriConnessione(ref ConnObj, "", "");
                SQLStmt = "";
                // The WHERE keyword is always appended and then removed again by the Substring
                // below when it is not needed.
                SQLStmt += " SELECT * FROM RETI WHERE";
                if (IDRete != 0)
                {
                    SQLStmt += " IDRete=" + IDRete + "   AND";
                }
                // Drops the last six characters. With IDRete=3 the text ends "IDRete=3   AND" and
                // loses "   AND"; with IDRete=0 it ends "RETI WHERE" and loses " WHERE", leaving
                // an unfiltered SELECT.
                SQLStmt = SQLStmt.Substring(0, SQLStmt.Length - 6);
                oCmd = new System.Data.OleDb.OleDbCommand(SQLStmt, ConnObj);
                oAdapter = new System.Data.OleDb.OleDbDataAdapter(oCmd);
                oAdapter.Fill(oDS);
                oCmd = null;
                oAdapter = null;
                ConnObj.Close();
                ConnObj = null;
                AnagraficaReti = oDS;
                return true;
            }
            catch
            {
                CaricaErrore();
                return false;
            }
        }

        /// <summary>
        /// Resets the error state before each load; this is the same pattern as in the other two
        /// record classes.
        /// </summary>
        void AzzeraErrore()
        {
            if (Err != null)
            {
                Err.Clear();
            }
            CodiceErrore = 0L;
            MessaggioErrore = "";
        }

        /// <summary>
        /// Leaves the reset values in place when Err is null.
        /// </summary>
        void CaricaErrore()
        {
            if (Err != null)
            {
                CodiceErrore = Err.Number;
                MessaggioErrore = Err.Description;
            }
        }
    }
}
