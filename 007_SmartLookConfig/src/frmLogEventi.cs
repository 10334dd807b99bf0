/*
 * Shows event log entries in a grid, drawn from one of three sources: the live log, the history
 * archive, or an XML file read from disk. SEventi records which source is active. The four filter
 * links reload that same source with a different filter letter. The toolbar buttons switch the
 * source and call GestisciToolBar so that only the buttons that fit that source are visible. Each
 * loader clears udLogEventi and turns raw rows into display rows, with the type code mapped to a
 * localized label and the timestamp split into a date and an HH:mm:ss text. Each loader also keeps
 * a DataSet in dsStampa that the print button passes on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinDataSource;

namespace SmartLookConfig
{
    public partial class frmLogEventi : Form
    {
        /// <summary>
        /// Supplies the string table for every CercaStringa call, so it must be set before Load
        /// fires and before any handler runs.
        /// </summary>
        private globaldatatype _DatiGlobali;
        /// <summary>
        /// Active source: "L" is the live log (CaricaLog), "S" is the history (CaricaStoricoLog),
        /// "F" is the file held in MyDsArchivioFile (CaricaStoricoLogDaFile). Each link handler
        /// switches on it, so a value outside these three makes the filter links do nothing.
        /// </summary>
        private string SEventi = "L";

        public frmLogEventi(globaldatatype DatiGlobali)
        {
            InitializeComponent();

            // Stored only after InitializeComponent, which is fine because the designer code does
            // no string lookups.
            _DatiGlobali = DatiGlobali;
        }

        /// <summary>
        /// Overwrites the designer texts with localized strings. Every lookup uses table 20015 with
        /// an index from 100 to 112 and 118 to 124, and 113 to 117 and 125 are used by the code
        /// below. The hidden IDLog column gets no caption. Column keys must match the names in the
        /// designer band, or the indexer fails.
        /// </summary>
        public void CaricaLingua()
        {
            lblEventi.Text = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 100, true);
            label2.Text = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 101, true);
            
            toolStripButton1.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 118, true);
            toolStripButton2.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 119, true);
            toolStripButton3.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 120, true);
            toolStripButton4.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 121, true);
            toolStripButton5.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 122, true);
            toolStripButton6.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 123, true);
            toolStripButton7.ToolTipText = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 124, true);

            linkTutti.Text = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 102, true);
            linkAccesso.Text = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 103, true);
            linkComandi.Text = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 104, true);
            linkStati.Text = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 105, true);

            ugLogEventi.DisplayLayout.Bands[0].Columns["Tipo"].Header.Caption = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 107, true);
            ugLogEventi.DisplayLayout.Bands[0].Columns["Utente"].Header.Caption = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 108, true);
            ugLogEventi.DisplayLayout.Bands[0].Columns["Data"].Header.Caption = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 109, true);
            ugLogEventi.DisplayLayout.Bands[0].Columns["Ora"].Header.Caption = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 110, true);
            ugLogEventi.DisplayLayout.Bands[0].Columns["Origine"].Header.Caption = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 111, true);
            ugLogEventi.DisplayLayout.Bands[0].Columns["Descrizione"].Header.Caption = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 112, true);
        }

        private void frmLogEventi_Load(object sender, EventArgs e)
        {
            // Texts are localized before the first load, so grid captions are right when rows
            // first appear.
            CaricaLingua();

            lblEventi.BackColor = Color.Transparent;
            // Reparenting puts the label inside the banner's control area, so its transparent
            // background shows the banner image rather than the form. Its Location (6,36) is now
            // measured from the banner's corner.
            lblEventi.Parent = pbBanner;

            // The first load is always the live log with filter "T", which matches the starting
            // value of SEventi and the toolbar state set in the designer (button1 and button5
            // hidden).
            CaricaLog("T");
        }

        /// <summary>
        /// Maps a raw Tipo code to a display label. LOGON_C, LOGOFF_C, LOGON_M and LOGOFF_M all
        /// give string 113, CMD gives 114, and any other code gives 115. That includes the empty
        /// string that Convert.ToString returns for a DBNull value. These are the same groups the
        /// file filter in CaricaStoricoLogDaFile uses.
        /// </summary>
        private string CodificaTipoEvento(string sEvento)
        {
            string functionReturnValue = "";
            switch (sEvento)
            {
                case "LOGON_C":
                    functionReturnValue = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 113, true);
                    break;
                case "LOGOFF_C":
                    functionReturnValue = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 113, true);
                    break;
                case "LOGON_M":
                    functionReturnValue = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 113, true);
                    break;
                case "LOGOFF_M":
                    functionReturnValue = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 113, true);
                    break;
                case "CMD":
                    functionReturnValue = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 114, true);
                    break;

                default:
                    functionReturnValue = StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 115, true);
                    break;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Loads the live log through ClassAnagraficaLog using the filter letter it is given, then
        /// refills the grid. Any exception, from the load or from converting a row, is shown in a
        /// message box and leaves the grid with whatever rows were added before the failure.
        /// </summary>
        private void CaricaLog(string Tipo)
        {
            try
            {
                ClassAnagraficaLog MyClassAnagraficaLog = new ClassAnagraficaLog();
                bool bRet = false;

                // The designer starts the grid hidden, so each loader has to show it.
                ugLogEventi.Visible = true;

                // Cleared before the load, so a failed or false load leaves the grid empty rather
                // than showing the previous result.
                this.udLogEventi.Rows.Clear();

                bRet = MyClassAnagraficaLog.CaricaLog(Tipo);

                if (bRet)
                {
                    // Only a successful load replaces dsStampa. If the load returns false,
                    // printing still uses the last data set that loaded.
                    dsStampa = MyClassAnagraficaLog.AnagraficaLog.Copy();
                    for (int i = 0; i < MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows.Count; i++)
                    {
                        // Column order here must match the seven udLogEventi columns. Data gives
                        // both the date part and the time text: a timestamp of 9:05:07 becomes
                        // "09:05:07" through the "00" formats. The Descrizione column is filled
                        // from DComando.
                        object[] row2 = {Convert.ToInt32(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["IDLog"]),
                              CodificaTipoEvento(Convert.ToString(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Tipo"])),
                              Convert.ToString(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Utente"]),
                              Convert.ToDateTime(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Data"]).Date,
                              Convert.ToDateTime(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Data"]).Hour.ToString("00") + ":" + Convert.ToDateTime(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Data"]).Minute.ToString("00") + ":" + Convert.ToDateTime(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Data"]).Second.ToString("00"),
                              Convert.ToString(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["Origine"]),
                              Convert.ToString(MyClassAnagraficaLog.AnagraficaLog.Tables[0].Rows[i]["DComando"])};
                        udLogEventi.Rows.Add(row2);
                    }
                }

                MyClassAnagraficaLog = null;

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }
        
        /// <summary>
        /// Same flow as CaricaLog, but it reads the history through ClassAnagraficaStoricoLog. Any
        /// change to the row layout has to be made in both methods and in CaricaStoricoLogDaFile.
        /// </summary>
        private void CaricaStoricoLog(string Tipo)
        {
            try
            {
                ClassAnagraficaStoricoLog MyClassAnagraficaStoricoLog = new ClassAnagraficaStoricoLog();
                bool bRet = false;

                ugLogEventi.Visible = true;

                this.udLogEventi.Rows.Clear();

                bRet = MyClassAnagraficaStoricoLog.CaricaStoricoLog(Tipo);

                if (bRet)
                {
                    // Keeps the whole history set for printing, in the same way CaricaLog keeps
                    // the live set.
                    dsStampa = MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Copy();
                    for (int i = 0; i < MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows.Count; i++)
                    {
                        object[] row2 = {Convert.ToInt32(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["IDLog"]),
                              CodificaTipoEvento(Convert.ToString(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Tipo"])),
                              Convert.ToString(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Utente"]),
                              Convert.ToDateTime(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Data"]).Date,
                              Convert.ToDateTime(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Data"]).Hour.ToString("00") + ":" + Convert.ToDateTime(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Data"]).Minute.ToString("00") + ":" + Convert.ToDateTime(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Data"]).Second.ToString("00"),
                              Convert.ToString(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["Origine"]),
                              Convert.ToString(MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.Tables[0].Rows[i]["DComando"])};
                        udLogEventi.Rows.Add(row2);
                    }
                }

                MyClassAnagraficaStoricoLog = null;

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }
        
        /// <summary>
        /// Holds the DataSet read by the file button. It is set only after ReadXml succeeds, and it
        /// is only read while SEventi is "F".
        /// </summary>
        public DataSet MyDsArchivioFile;
        /// <summary>
        /// Data handed to frmStampe. It is null until the first successful load.
        /// </summary>
        private DataSet dsStampa;

        /// <summary>
        /// Filters the data set from the file in memory instead of querying through a class. "A"
        /// keeps the logon/logoff codes, "C" keeps CMD, and "S" keeps every other code, so A, C and
        /// S split the rows with no overlap. "T" and any unknown letter keep all rows in table
        /// order, while the others sort by Data descending. If MyDsArchivioFile is null or has no
        /// tables, the catch shows the message.
        /// </summary>
        private void CaricaStoricoLogDaFile(string Tipo)
        {
            try
            {
                ugLogEventi.Visible = true;

                this.udLogEventi.Rows.Clear();

                DataRow[] rows;

                switch (Tipo)
                {
                    case "T":
                        rows = MyDsArchivioFile.Tables[0].Select();
                        break;
                    case "A":
                        rows = MyDsArchivioFile.Tables[0].Select("Tipo='LOGON_M' or Tipo='LOGOFF_M' or Tipo='LOGON_C' or Tipo='LOGOFF_C'", "Data desc");
                        break;
                    case "C":
                        rows = MyDsArchivioFile.Tables[0].Select("Tipo='CMD'", "Data desc");
                        break;
                    case "S":
                        rows = MyDsArchivioFile.Tables[0].Select("Tipo<>'LOGON_M' and Tipo<>'LOGOFF_M' and Tipo<>'LOGON_C' and Tipo<>'LOGOFF_C' and Tipo<>'CMD'", "Data desc");
                        break;
                    default:
                        rows = MyDsArchivioFile.Tables[0].Select();
                        break;
                }

                // Starts from a copy so the print set keeps the file's schema, then empties it so
                // it holds only the filtered rows.
                dsStampa = new DataSet();
                dsStampa = MyDsArchivioFile.Copy();
                dsStampa.Tables[0].Rows.Clear();

                for (int i = 0; i < rows.Length; i++)
                {
                    object[] row1 = {Convert.ToInt32(rows[i]["IDLog"]),
                              CodificaTipoEvento(Convert.ToString(rows[i]["Tipo"])),
                              Convert.ToString(rows[i]["Utente"]),
                              Convert.ToDateTime(rows[i]["Data"]).Date,
                              Convert.ToDateTime(rows[i]["Data"]).Hour.ToString("00") + ":" + Convert.ToDateTime(rows[i]["Data"]).Minute.ToString("00") + ":" + Convert.ToDateTime(rows[i]["Data"]).Second.ToString("00"),
                              Convert.ToString(rows[i]["Origine"]),
                              Convert.ToString(rows[i]["DComando"])};
                    udLogEventi.Rows.Add(row1);

                    // The values are added by position, so this order (Tipo, DComando, Origine,
                    // Utente, IDLog, Data) has to match the column order of the file's first
                    // table, as written by WriteXml in ArchiviaSuFileStoricoLog.
                    object[] row2 = {rows[i]["Tipo"],
                              rows[i]["DComando"],
                              rows[i]["Origine"],
                              rows[i]["Utente"],
                              rows[i]["IDLog"],
                              Convert.ToDateTime(rows[i]["Data"])};
                    dsStampa.Tables[0].Rows.Add(row2);
                }

                
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }

        /// <summary>
        /// Exports the entire history, whatever filter is active, to an XML file that the user
        /// picks, and then empties the history. The proposed name is built from the current time as
        /// year, month, day, hour, minute and second with zero padding, so a save at 14:03:09 ends
        /// in 140309.xml.
        /// </summary>
        private void ArchiviaSuFileStoricoLog()
        {
            try
            {
                ClassAnagraficaStoricoLog MyClassAnagraficaStoricoLog = new ClassAnagraficaStoricoLog();
                MyModule MyModule = new MyModule();
                bool bRet=false;
                string sFile = "";

                bRet = MyClassAnagraficaStoricoLog.CaricaStoricoLog("T");

                if (bRet)
                {
                    saveFileDialog1.InitialDirectory = MyModule.gPercorsoData() + "\\Log\\";
                    sFile = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") + ".xml";
                    saveFileDialog1.FileName = MyModule.gPercorsoData() + "Log\\" + sFile;
                    // If the dialog is cancelled, nothing is written and nothing is deleted.
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        MyClassAnagraficaStoricoLog.AnagraficaStoricoLog.WriteXml(saveFileDialog1.FileName);
                        // This runs only after WriteXml returns. If the write throws, control goes
                        // to the catch and the history is not deleted.
                        MyClassAnagraficaStoricoLog.EliminaTutto();
                    }
                }

                MyClassAnagraficaStoricoLog = null;
                MyModule = null;

            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }

        /// <summary>
        /// The four link handlers differ only in the filter letter (T, A, C or S) that they pass to
        /// the loader chosen by SEventi.
        /// </summary>
        private void linkTutti_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (SEventi)
            {
                case "L":
                    CaricaLog("T");
                    break;
                case "S":
                    CaricaStoricoLog("T");
                    break;
                case "F":
                    CaricaStoricoLogDaFile("T");
                    break;
            }
        }

        private void linkAccesso_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (SEventi)
            {
                case "L":
                    CaricaLog("A");
                    break;
                case "S":
                    CaricaStoricoLog("A");
                    break;
                case "F":
                    CaricaStoricoLogDaFile("A");
                    break;
            }
            
        }

        private void linkComandi_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (SEventi)
            {
                case "L":
                    CaricaLog("C");
                    break;
                case "S":
                    CaricaStoricoLog("C");
                    break;
                case "F":
                    CaricaStoricoLogDaFile("C");
                    break;
            }
        }

        private void linkStati_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (SEventi)
            {
                case "L":
                    CaricaLog("S");
                    break;
                case "S":
                    CaricaStoricoLog("S");
                    break;
                case "F":
                    CaricaStoricoLogDaFile("S");
                    break;
            }
        }

        /// <summary>
        /// Sets which toolbar items are visible for each source. "0" (live) shows select-all,
        /// archive-to-history, load-history, load-file and print. "1" (history) shows back-to-list,
        /// archive-to-file, load-file and print. "2" (file) shows back-to-list, load-history,
        /// load-file and print. The progress bar is hidden in all three modes and appears only
        /// while ArchiviaLogSuStorico uses it. Any other Mode leaves the toolbar unchanged.
        /// </summary>
        private void GestisciToolBar(string Mode)
        {
            switch (Mode)
            {
                case "0":
                    toolStripButton1.Visible = false;
                    toolStripButton2.Visible = true;
                    toolStripButton3.Visible = true;
                    toolStripButton4.Visible = true;
                    toolStripButton5.Visible = false;
                    toolStripButton6.Visible = true;
                    toolStripButton7.Visible = true;
                    toolStripProgressBar1.Visible = false;
                    break;
                case "1":
                    toolStripButton1.Visible = true;
                    toolStripButton2.Visible = false;
                    toolStripButton3.Visible = false;
                    toolStripButton4.Visible = false;
                    toolStripButton5.Visible = true;
                    toolStripButton6.Visible = true;
                    toolStripButton7.Visible = true;
                    toolStripProgressBar1.Visible = false;
                    break;
                case "2":
                    toolStripButton1.Visible = true;
                    toolStripButton2.Visible = false;
                    toolStripButton3.Visible = false;
                    toolStripButton4.Visible = true;
                    toolStripButton5.Visible = false;
                    toolStripButton6.Visible = true;
                    toolStripButton7.Visible = true;
                    toolStripProgressBar1.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Selects every row in the grid's Rows collection. The grid uses OutlookGroupBy view, so
        /// while grouping is on, these rows may be group rows and not the data rows under them.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ugLogEventi.Rows.Count; i++)
            {
                ugLogEventi.Rows[i].Selected = true;
            }   
        }

        /// <summary>
        /// Moves the selected live entries into the history after the user confirms with string
        /// 116. With nothing selected it shows string 117 instead.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (ugLogEventi.Selected.Rows.Count > 0)
            {
                if (ugLogEventi.Selected.Rows[0].Cells != null)
                {
                    if (MessageBox.Show(StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 116, true), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Pumps messages so the confirmation box is repainted away before the wait
                        // cursor appears and the archive work blocks the UI thread.
                        Application.DoEvents();
                        this.Cursor = Cursors.WaitCursor;
                        int[] Vett = new int[ugLogEventi.Selected.Rows.Count];
                        for (int i = 0; i < ugLogEventi.Selected.Rows.Count; i++)
                        {
                            // Collects IDLog from the hidden column. The IDs, not the grid rows,
                            // identify which entries ArchiviaLogSuStorico moves.
                            Vett[i] = Convert.ToInt32(ugLogEventi.Selected.Rows[i].Cells["IDLog"].Value);
                        }

                        ClassAnagraficaLog MyClass = new ClassAnagraficaLog();
                        // The progress bar is passed by ref so the archiving class can drive it
                        // while it runs.
                        MyClass.ArchiviaLogSuStorico(Vett, ref toolStripProgressBar1);

                        // Reloads with "T", so any filter the user had chosen is dropped. SEventi
                        // stays "L" because this button is visible only in mode "0".
                        CaricaLog("T");
                        this.Cursor = Cursors.Default;
                    }
                    
                }
            }
            else
            {
                MessageBox.Show(StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 117, true));
            }
        }

        /// <summary>
        /// Returns to the live log: sets the source, the toolbar and the unfiltered load together,
        /// so the three stay consistent.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            SEventi = "L";
            GestisciToolBar("0");
            CaricaLog("T");
        }

        /// <summary>
        /// Switches to the history, and the following filter links call CaricaStoricoLog.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            SEventi = "S";
            GestisciToolBar("1");
            CaricaStoricoLog("T");
        }

        /// <summary>
        /// Works only when the grid has rows, and asks for confirmation with string 125. After the
        /// export and the deletion of the history, it goes back to the live log, because the
        /// history it was showing has just been emptied.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (ugLogEventi.Rows.Count > 0)
            {
                 if (MessageBox.Show(StringheFunct.CercaStringa(20015, _DatiGlobali.StringheGlobali, 125, true), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ArchiviaSuFileStoricoLog();
                    SEventi = "L";
                    GestisciToolBar("0");

                    CaricaLog("T");
                }
            }
        }

        /// <summary>
        /// Reads an XML file into a new DataSet and switches to file mode.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            MyModule MyModule = new MyModule();
            openFileDialog1.InitialDirectory =  MyModule.gPercorsoData() + "\\Log\\";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                DataSet dsLetto = new DataSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // The reader rejects a document that has a DTD, and with no resolver it does not
                // load external resources while ReadXml runs.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                try
                {
                    using (XmlReader reader = XmlReader.Create(openFileDialog1.FileName, settings))
                    {
                        dsLetto.ReadXml(reader);
                    }
                }
                catch (Exception Err)
                {
                    MessageBox.Show(Err.Message);
                    // On a read failure it returns before touching MyDsArchivioFile or SEventi, so
                    // the previous source and its data stay active.
                    return;
                }
                // The new set replaces any earlier file, and the filter links then work on it in
                // memory.
                MyDsArchivioFile = dsLetto;
                SEventi = "F";
                GestisciToolBar("2");
                CaricaStoricoLogDaFile("T");
            }
                

            MyModule = null;

        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            
            // Prints whatever the last loader stored in dsStampa. In file mode that is only the
            // rows the current filter kept. The constants 100 and 0 are passed to frmStampe
            // unchanged.
            frmStampe MyFrm = new frmStampe(dsStampa, _DatiGlobali, 100,0);
            MyFrm.ShowDialog();
        }
    }
}
