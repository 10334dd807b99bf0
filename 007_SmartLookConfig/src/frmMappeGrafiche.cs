/*
 * Provides the map editor. The toolbar picks a map, a central, one of its objects and an image
 * set, and arms an insertion; the next click on the picture box consumes it, saves a new record
 * through the Anagrafica classes and then draws the element. Load must run first, because it
 * creates DB, which loads maps into pnlMonitoring, pbMonitor and the browser panel and holds
 * SelectedObj. CurrentMap, cmbMappe and cmbMappe_ValueChanged form a loop that is broken by
 * comparing the list value with CurrentMap. Every stored position and size is a fraction of the
 * picture box size, converted from pixels on insert and on resize release.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace SmartLookConfig
{
    /// <summary>
    /// Editor delle mappe: ClassDatabase disegna sulla mappa scelta oggetti, collegamenti e pulsanti comando.
    /// Un clic seleziona col riquadro (spostamento e dimensioni si salvano al rilascio), Ctrl+clic apre il
    /// collegamento o il comando; i pulsanti "Inserisci" mettono l'elemento al clic successivo sulla mappa.
    /// </summary>
    public class frmMappeGrafiche : Form
    {
        // letti e scritti da ClassDatabase.ResizeCtr; l'elenco delle mappe segue CurrentMap
        public bool TastoCtr = false;
        private int _CurrentMap = 0;
        public int CurrentMap
        {
            get { return _CurrentMap; }
            // The field is assigned before cmbMappe.Value because writing Value raises
            // ValueChanged. The handler then finds the value equal to CurrentMap and does not
            // reopen the map.
            set { _CurrentMap = value; cmbMappe.Value = value.ToString(); }
        }

        private globaldatatype _DatiGlobali;
        /// <summary>
        /// DB is null until Load creates it, which is why the SizeChanged handler checks it before
        /// rescaling.
        /// </summary>
        private ClassDatabase DB;
        // "OGG", "LNK" o "BTN": cosa si mette al prossimo clic sulla mappa
        private string Inserimento = "";
        /// <summary>
        /// Centrali and Oggetti stay parallel to cmbCentrale and cmbOggetto: item i of a combo is
        /// row i of its list. Each list is cleared and filled together with its combo.
        /// </summary>
        private List<DataRow> Centrali = new List<DataRow>();
        private List<DataRow> Oggetti = new List<DataRow>();
        /// <summary>
        /// Holds the IDGruppo of the selected object's template. It is empty when the template is
        /// not found, and then no sets are listed.
        /// </summary>
        private string GruppoOggetto = "";

        private FlowLayoutPanel pnlNuovaMappa;
        private Label lblNuovaMappa;
        private TextBox txtDescrizioneMappa;
        private ComboBox cmbImmagine;
        private Label lblURL;
        private TextBox txtURL;
        private Button btnCreaMappa;
        // l'ordine delle voci conta: ClassDatabase.CaricaMappa le mostra e nasconde per indice
        private ToolStrip tsTOP;
        private ToolStripButton tsbOggetto;
        private ToolStripControlHost tshMappe;
        private UltraComboEditor cmbMappe;
        private ToolStripButton tsbEliminaMappa;
        private ToolStripButton tsbLink;
        private ToolStripButton tsbBottone;
        private ToolStripSeparator tss1;
        private ToolStripComboBox cmbCentrale;
        private ToolStripComboBox cmbOggetto;
        private ToolStripComboBox cmbSet;
        private ToolStripSeparator tss2;
        private ToolStripButton tsbProprieta;
        private ToolStripButton tsbMappaSu;
        private ToolStripButton tsbIndietro;
        private ToolStripButton tsbAvanti;
        private Panel pnlMonitoring;
        private PictureBox pbMonitor;
        private Panel pnlBrowse;
        private WebBrowser WBrowser;
        private ToolTip toolTip1;
        private BeldaZa.ResizeControl resizeControl1;

        public frmMappeGrafiche(globaldatatype DatiGlobali)
        {
            _DatiGlobali = DatiGlobali;
            InitializeComponent();
        }

        /// <summary>
        /// Docking is laid out from the last control added, so pnlNuovaMappa takes the top, tsTOP
        /// sits below it, and pnlMonitoring fills the rest. KeyPreview lets the form see Ctrl
        /// presses before the focused control, so TastoCtr follows the key.
        /// </summary>
        private void InitializeComponent()
        {
            pnlNuovaMappa = new FlowLayoutPanel();
            lblNuovaMappa = new Label();
            txtDescrizioneMappa = new TextBox();
            cmbImmagine = new ComboBox();
            lblURL = new Label();
            txtURL = new TextBox();
            btnCreaMappa = new Button();
            tsTOP = new ToolStrip();
            tsbOggetto = new ToolStripButton();
            cmbMappe = new UltraComboEditor();
            tshMappe = new ToolStripControlHost(cmbMappe);
            tsbEliminaMappa = new ToolStripButton();
            tsbLink = new ToolStripButton();
            tsbBottone = new ToolStripButton();
            tss1 = new ToolStripSeparator();
            cmbCentrale = new ToolStripComboBox();
            cmbOggetto = new ToolStripComboBox();
            cmbSet = new ToolStripComboBox();
            tss2 = new ToolStripSeparator();
            tsbProprieta = new ToolStripButton();
            tsbMappaSu = new ToolStripButton();
            tsbIndietro = new ToolStripButton();
            tsbAvanti = new ToolStripButton();
            pnlMonitoring = new Panel();
            pbMonitor = new PictureBox();
            pnlBrowse = new Panel();
            WBrowser = new WebBrowser();
            toolTip1 = new ToolTip();
            resizeControl1 = new BeldaZa.ResizeControl();
            SuspendLayout();

            pnlNuovaMappa.Dock = DockStyle.Top;
            pnlNuovaMappa.Height = 30;
            pnlNuovaMappa.Controls.AddRange(new Control[] { lblNuovaMappa, txtDescrizioneMappa, cmbImmagine, lblURL, txtURL, btnCreaMappa });
            lblNuovaMappa.AutoSize = true;
            lblNuovaMappa.Anchor = AnchorStyles.Left;
            txtDescrizioneMappa.Name = "txtDescrizioneMappa";
            txtDescrizioneMappa.Width = 160;
            cmbImmagine.Name = "cmbImmagine";
            cmbImmagine.DropDownStyle = ComboBoxStyle.DropDownList;
            lblURL.AutoSize = true;
            lblURL.Anchor = AnchorStyles.Left;
            txtURL.Name = "txtURL";
            txtURL.Width = 160;
            btnCreaMappa.Name = "btnCreaMappa";
            btnCreaMappa.AutoSize = true;
            btnCreaMappa.Click += new EventHandler(btnCreaMappa_Click);

            tsTOP.Items.AddRange(new ToolStripItem[] { tsbOggetto, tshMappe, tsbEliminaMappa, tsbLink, tsbBottone, tss1, cmbCentrale, cmbOggetto, cmbSet, tss2, tsbProprieta, tsbMappaSu, tsbIndietro, tsbAvanti });
            tsbOggetto.Name = "tsbOggetto";
            tsbOggetto.Click += delegate { Inserimento = "OGG"; };
            cmbMappe.Name = "cmbMappe";
            cmbMappe.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cmbMappe.Width = 160;
            cmbMappe.ValueChanged += new EventHandler(cmbMappe_ValueChanged);
            tsbEliminaMappa.Name = "tsbEliminaMappa";
            tsbEliminaMappa.Click += new EventHandler(tsbEliminaMappa_Click);
            tsbLink.Name = "tsbLink";
            tsbLink.Click += delegate { Inserimento = "LNK"; };
            tsbBottone.Name = "tsbBottone";
            tsbBottone.Click += delegate { Inserimento = "BTN"; };
            cmbCentrale.Name = "cmbCentrale";
            cmbCentrale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCentrale.SelectedIndexChanged += new EventHandler(cmbCentrale_SelectedIndexChanged);
            cmbOggetto.Name = "cmbOggetto";
            cmbOggetto.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOggetto.SelectedIndexChanged += new EventHandler(cmbOggetto_SelectedIndexChanged);
            cmbSet.Name = "cmbSet";
            cmbSet.DropDownStyle = ComboBoxStyle.DropDownList;
            tsbProprieta.Name = "tsbProprieta";
            tsbProprieta.Click += new EventHandler(tsbProprieta_Click);
            tsbMappaSu.Name = "tsbMappaSu";
            tsbMappaSu.Click += delegate { ApriMappa(DB.TrovaMappaPadre(CurrentMap)); };
            tsbIndietro.Click += delegate { WBrowser.GoBack(); };
            tsbAvanti.Click += delegate { WBrowser.GoForward(); };

            pnlMonitoring.Dock = DockStyle.Fill;
            pnlMonitoring.Controls.Add(pnlBrowse);
            pnlMonitoring.Controls.Add(pbMonitor);
            pbMonitor.Name = "pbMonitor";
            pbMonitor.Dock = DockStyle.Fill;
            pbMonitor.SizeMode = PictureBoxSizeMode.StretchImage;
            pbMonitor.MouseClick += new MouseEventHandler(pbMonitor_MouseClick);
            pbMonitor.ControlAdded += new ControlEventHandler(pbMonitor_ControlAdded);
            pbMonitor.Controls.Add(resizeControl1);
            pbMonitor.SizeChanged += delegate { if (DB != null) DB.RicaricaDimMappa(ref pnlMonitoring, ref pbMonitor, toolTip1, CurrentMap); };
            resizeControl1.Visible = false;
            pnlBrowse.Dock = DockStyle.Fill;
            pnlBrowse.Visible = false;
            pnlBrowse.Controls.Add(WBrowser);
            WBrowser.Dock = DockStyle.Fill;

            ClientSize = new System.Drawing.Size(1000, 650);
            Controls.Add(pnlMonitoring);
            Controls.Add(tsTOP);
            Controls.Add(pnlNuovaMappa);
            KeyPreview = true;
            KeyDown += delegate (object s, KeyEventArgs e) { TastoCtr = e.Control; };
            KeyUp += delegate (object s, KeyEventArgs e) { TastoCtr = e.Control; };
            Name = "frmMappeGrafiche";
            Load += new EventHandler(frmMappeGrafiche_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Uses strings 100 to 117 of section 20002. Strings 112 and 113 are read elsewhere, as the
        /// delete confirmation and the caption of a new button.
        /// </summary>
        public void CaricaLingua()
        {
            Text = Stringa(100);
            tsbOggetto.Text = Stringa(101);
            tsbEliminaMappa.Text = Stringa(102);
            tsbLink.Text = Stringa(103);
            tsbBottone.Text = Stringa(104);
            tsbProprieta.Text = Stringa(105);
            tsbMappaSu.Text = Stringa(106);
            tsbIndietro.Text = Stringa(107);
            tsbAvanti.Text = Stringa(108);
            lblNuovaMappa.Text = Stringa(109);
            lblURL.Text = Stringa(110);
            btnCreaMappa.Text = Stringa(111);
            cmbCentrale.ToolTipText = Stringa(114);
            cmbOggetto.ToolTipText = Stringa(115);
            cmbSet.ToolTipText = Stringa(116);
            tshMappe.ToolTipText = Stringa(117);
        }

        private string Stringa(int Indice)
        {
            return StringheFunct.CercaStringa(20002, _DatiGlobali.StringheGlobali, Indice, true);
        }

        private void frmMappeGrafiche_Load(object sender, EventArgs e)
        {
            // Dati is used only to load the four datasets that are handed to the DB constructor
            // together with the form's controls.
            ClassDatabase Dati = new ClassDatabase(_DatiGlobali);
            CaricaLingua();
            DB = new ClassDatabase(ref pnlMonitoring, ref pbMonitor, ref pnlBrowse, ref WBrowser, ref toolTip1, this, 0,
                Dati.CaricaDatasetAzioni(), Dati.CaricaDatasetControlloImmagine(), Dati.CaricaDatasetOggettiTemplate(),
                Dati.CaricaDatasetControlli(), resizeControl1, tsTOP, _DatiGlobali);

            MyModule MyFunct = new MyModule();
            // Only file names are listed. btnCreaMappa_Click rebuilds the stored path as
            // \Maps\<name>.
            if (Directory.Exists(MyFunct.gPercorsoData() + "Maps"))
                foreach (string Immagine in Directory.GetFiles(MyFunct.gPercorsoData() + "Maps"))
                    cmbImmagine.Items.Add(Path.GetFileName(Immagine));
            if (cmbImmagine.Items.Count > 0)
                cmbImmagine.SelectedIndex = 0;

            ClassAnagraficaCentrale MyCentrali = new ClassAnagraficaCentrale();
            if (MyCentrali.Carica(0))
                foreach (DataRow Riga in MyCentrali.AnagraficaCentrale.Tables[0].Rows)
                {
                    Centrali.Add(Riga);
                    cmbCentrale.Items.Add(Riga["Descrizione"].ToString());
                }
            // Setting SelectedIndex raises SelectedIndexChanged, which fills cmbOggetto, and that
            // in turn fills cmbSet. With no centrals, both stay empty.
            if (cmbCentrale.Items.Count > 0)
                cmbCentrale.SelectedIndex = 0;

            // la prima mappa dell'elenco si apre subito (ValueChanged)
            DB.CaricaMappeSuList(cmbMappe, "0");
        }

        private void cmbMappe_ValueChanged(object sender, EventArgs e)
        {
            // la mappa già mostrata (l'elenco che segue CurrentMap) non si riapre
            if (cmbMappe.Value != null && Convert.ToInt32(cmbMappe.Value) != CurrentMap)
                ApriMappa(Convert.ToInt32(cmbMappe.Value));
        }

        /// <summary>
        /// Clears any armed insertion so that a click on the new map inserts nothing. Clearing
        /// SelectedObj makes SalvaPosizione return early, because "".Split('-') yields one element.
        /// </summary>
        private void ApriMappa(int IDMappa)
        {
            CurrentMap = IDMappa;
            Inserimento = "";
            DB.CaricaMappa(ref pnlMonitoring, ref pbMonitor, toolTip1, CurrentMap);
            DB.SelectedObj = "";
        }

        /// <summary>
        /// Ricarica l'elenco delle mappe (la descrizione può essere cambiata) e la mappa corrente (dopo il
        /// salvataggio delle proprietà).
        /// </summary>
        public void RicaricaMappa()
        {
            // The current ID is kept first because rebuilding the list can open the first map
            // through ValueChanged and change CurrentMap. ApriMappa then returns to the map that
            // was shown.
            int Mappa = CurrentMap;
            DB.CaricaMappeSuList(cmbMappe, "0");
            ApriMappa(Mappa);
        }

        private void btnCreaMappa_Click(object sender, EventArgs e)
        {
            ClassAnagraficaMappe MyMappe = new ClassAnagraficaMappe();
            ClassAnagraficaMappe.UDT_AnagraficaMappe UDTMappa = new ClassAnagraficaMappe.UDT_AnagraficaMappe();

            if (txtDescrizioneMappa.Text.Trim() == "")
                return;
            UDTMappa.IDMappa = 0;
            UDTMappa.Descrizione = txtDescrizioneMappa.Text.Trim();
            // With no image chosen, PathImg is empty.
            UDTMappa.PathImg = cmbImmagine.SelectedIndex >= 0 ? @"\Maps\" + cmbImmagine.Text : "";
            UDTMappa.URL = txtURL.Text.Trim();
            MyMappe.UDTAnagraficaMappe = UDTMappa;
            if (MyMappe.Salva(""))
            {
                txtDescrizioneMappa.Text = "";
                txtURL.Text = "";
                DB.CaricaMappeSuList(cmbMappe, "0");
                // Setting Value to the IDMappa that MyMappe holds after Salva opens that map
                // through cmbMappe_ValueChanged whenever it differs from CurrentMap.
                cmbMappe.Value = MyMappe.UDTAnagraficaMappe.IDMappa.ToString();
            }
        }

        private void tsbEliminaMappa_Click(object sender, EventArgs e)
        {
            ClassAnagraficaMappe MyMappe = new ClassAnagraficaMappe();

            if (MessageBox.Show(this, Stringa(112), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (MyMappe.EliminaMappaEOggetti(CurrentMap))
            {
                // una finestra Proprietà aperta mostra la mappa eliminata, e il suo Salva la rimetterebbe in MAPPE
                Application.OpenForms["frmProprieta"]?.Close();
                // Per the Load comment, rebuilding the list opens its first map through
                // ValueChanged.
                DB.CaricaMappeSuList(cmbMappe, "0");
            }
        }

        private void cmbCentrale_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClassAnagraficaRigheCentrali MyRighe = new ClassAnagraficaRigheCentrali();

            Oggetti.Clear();
            cmbOggetto.Items.Clear();
            // The selected central's IDCentrale chooses the rows. Choosing index 0 afterwards
            // triggers cmbOggetto_SelectedIndexChanged, which refreshes the sets.
            if (MyRighe.Carica(Convert.ToInt32(Centrali[cmbCentrale.SelectedIndex]["IDCentrale"])))
                foreach (DataRow Riga in MyRighe.AnagraficaRigheCentrali.Tables[0].Rows)
                {
                    Oggetti.Add(Riga);
                    cmbOggetto.Items.Add(Riga["Descrizione"].ToString());
                }
            if (cmbOggetto.Items.Count > 0)
                cmbOggetto.SelectedIndex = 0;
        }

        /// <summary>
        /// I set di immagini dell'oggetto sono le cartelle di GroupObjects\2\&lt;gruppo del template&gt;.
        /// </summary>
        private void cmbOggetto_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClassAnagraficaTemplate MyTemplate = new ClassAnagraficaTemplate();
            MyModule MyFunct = new MyModule();

            cmbSet.Items.Clear();
            GruppoOggetto = "";
            // For example, group 7 lists each subfolder of <data>GroupObjects\2\7 by folder name.
            // The GruppoOggetto != "" check below keeps the bare \2 folder from being listed.
            if (MyTemplate.Carica(Convert.ToInt32(Oggetti[cmbOggetto.SelectedIndex]["IDTemplate"]), ""))
                GruppoOggetto = MyTemplate.AnagraficaTemplate.Tables[0].Rows[0]["IDGruppo"].ToString();
            string PercorsoSet = Path.Combine(MyFunct.gPercorsoData() + "GroupObjects", "2", GruppoOggetto);
            if (GruppoOggetto != "" && Directory.Exists(PercorsoSet))
                foreach (string Set in Directory.GetDirectories(PercorsoSet))
                    cmbSet.Items.Add(Path.GetFileName(Set));
            if (cmbSet.Items.Count > 0)
                cmbSet.SelectedIndex = 0;
        }

        private void pbMonitor_MouseClick(object sender, MouseEventArgs e)
        {
            // Inserimento is cleared before use, so each insert button arms exactly one click. An
            // armed "OGG" with no object selected is dropped.
            string Tipo = Inserimento;
            Inserimento = "";
            if (Tipo == "OGG" && cmbOggetto.SelectedIndex >= 0)
                InserisciOggetto(e.X, e.Y);
            else if (Tipo == "LNK" || Tipo == "BTN")
                InserisciLink(Tipo, e.X, e.Y);
        }

        private void InserisciOggetto(int X, int Y)
        {
            ClassAnagraficaOggetti MyOggetti = new ClassAnagraficaOggetti();
            ClassAnagraficaOggetti.UDT_AnagraficaOggetti UDTOggetto = new ClassAnagraficaOggetti.UDT_AnagraficaOggetti();
            // The object row and the central row are taken at the same indexes as the selected
            // combo items, which is the parallel-list rule.
            DataRow Riga = Oggetti[cmbOggetto.SelectedIndex];
            DataRow Centrale = Centrali[cmbCentrale.SelectedIndex];

            UDTOggetto.IDMappa = CurrentMap;
            UDTOggetto.IDTemplate = Convert.ToInt32(Riga["IDTemplate"]);
            UDTOggetto.IDRete = Convert.ToInt32(Centrale["IDRete"]);
            UDTOggetto.IDCentrale = Convert.ToInt32(Centrale["IDCentrale"]);
            UDTOggetto.Descrizione = Riga["Descrizione"].ToString();
            UDTOggetto.DimW = 0.05;
            UDTOggetto.DimH = 0.05;
            // With an 800×600 picture box, a click at (200,150) stores PosX 0.25 and PosY 0.25.
            // The default size of 0.05 draws as 40×30 pixels.
            UDTOggetto.PosX = (double)X / pbMonitor.Width;
            UDTOggetto.PosY = (double)Y / pbMonitor.Height;
            // The Icon path is relative: "2\<group>\<set>". It is empty when no set exists.
            UDTOggetto.Icon = cmbSet.SelectedIndex >= 0 ? @"2\" + GruppoOggetto + @"\" + cmbSet.Text : "";
            UDTOggetto.PathImg = new ClassAnagraficaGruppoTemplateControlli().CaricaIMGDefault(Riga["IDTemplate"].ToString());
            MyOggetti.UDTAnagraficaOggetti = UDTOggetto;
            // The control is drawn only after a successful save, with the ID read back from
            // MyOggetti. Y is passed before X here, as in the link and button calls.
            if (MyOggetti.Salva(""))
                DB.CaricaOggettoSuMappa(MyOggetti.UDTAnagraficaOggetti.IDOggetto.ToString(), UDTOggetto.PathImg, UDTOggetto.Icon,
                    Convert.ToInt32(0.05 * pbMonitor.Width), Convert.ToInt32(0.05 * pbMonitor.Height), Y, X, UDTOggetto.Descrizione, toolTip1);
        }

        /// <summary>
        /// Un collegamento nasce senza mappa figlia (IDMappaF 0): il primo Ctrl+clic la fa scegliere.
        /// Un pulsante (Tipo "BTN") nasce senza comando: il primo Ctrl+clic apre il wizard dei comandi.
        /// </summary>
        private void InserisciLink(string Tipo, int X, int Y)
        {
            ClassAnagraficaLink MyLink = new ClassAnagraficaLink();
            ClassAnagraficaLink.UDT_AnagraficaLink UDTLink = new ClassAnagraficaLink.UDT_AnagraficaLink();
            MyModule MyFunct = new MyModule();

            UDTLink.IDMappaP = CurrentMap;
            UDTLink.IDMappaF = 0;
            // Link values are stored as strings. A new link or button is 0.1 of the picture box in
            // each dimension, and its position is the clicked point as a fraction, formatted
            // through ImpostaFormatoFloatSave.
            UDTLink.DimW = "0.1";
            UDTLink.DimH = "0.1";
            UDTLink.PosX = MyFunct.ImpostaFormatoFloatSave(((double)X / pbMonitor.Width).ToString());
            UDTLink.PosY = MyFunct.ImpostaFormatoFloatSave(((double)Y / pbMonitor.Height).ToString());
            // A link is stored with an empty Tipo. A button is stored as "BTN" with caption string
            // 113, and the same caption is used to draw it.
            UDTLink.Tipo = Tipo == "BTN" ? "BTN" : "";
            UDTLink.Descrizione = Tipo == "BTN" ? Stringa(113) : "";
            MyLink.UDTAnagraficaLink = UDTLink;
            if (!MyLink.Salva(""))
                return;
            if (Tipo == "BTN")
                DB.CaricaBtnSuMappa(MyLink.UDTAnagraficaLink.IDLink.ToString(), UDTLink.Descrizione, Y, X);
            else
                DB.CaricaLinkSuMappa(MyLink.UDTAnagraficaLink.IDLink.ToString(), "0", Y, X);
        }

        /// <summary>
        /// Ogni riquadro nuovo (PulisciPannello ne crea uno a ogni caricamento) salva l'elemento selezionato
        /// quando si rilascia un suo nodo o bordo, dopo che il riquadro ha finito di spostarlo o ridimensionarlo.
        /// </summary>
        private void pbMonitor_ControlAdded(object sender, ControlEventArgs e)
        {
            // The MouseUp handlers go on the resize control's child parts, which are its nodes and
            // borders, not on the control itself.
            if (e.Control is BeldaZa.ResizeControl)
                foreach (Control Parte in e.Control.Controls)
                    Parte.MouseUp += new MouseEventHandler(SalvaPosizione);
        }

        /// <summary>
        /// Salva posizione e dimensioni come frazioni dell'immagine della mappa, come ModificaPosizioneDimensioniLink.
        /// </summary>
        private void SalvaPosizione(object sender, MouseEventArgs e)
        {
            MyModule MyFunct = new MyModule();
            // SelectedObj is expected as "<prefix>-<id>", for example "BTN-42". An empty value, or
            // one with more than one dash, returns without saving.
            string[] Selezione = DB.SelectedObj.Split('-');
            if (Selezione.Length != 2)
                return;
            // A prefix of "BTN" selects the PictureBox search and the object table. Any other
            // prefix selects a Button and the link record.
            bool Oggetto = Selezione[0] == "BTN";
            Control Elemento = null;
            // All children are scanned, and if several match, the last one wins.
            foreach (Control Ctr in pbMonitor.Controls)
                if (Ctr.Name == Selezione[1] && (Oggetto ? Ctr is PictureBox : Ctr is Button))
                    Elemento = Ctr;
            if (Elemento == null)
                return;
            // For example, a control 60 pixels wide on an 800-pixel picture box stores DimW 0.075.
            double W = (double)Elemento.Width / pbMonitor.Width;
            double H = (double)Elemento.Height / pbMonitor.Height;
            double X = (double)Elemento.Left / pbMonitor.Width;
            double Y = (double)Elemento.Top / pbMonitor.Height;

            if (Oggetto)
            {
                ClassAnagraficaOggetti MyOggetti = new ClassAnagraficaOggetti();
                // The stored row is read back so that the saved record carries its Descrizione,
                // Icon and PathImg alongside the new geometry.
                if (!MyOggetti.Carica(Convert.ToInt32(Selezione[1])))
                    return;
                DataRow Riga = MyOggetti.AnagraficaOggetti.Tables[0].Rows[0];
                ClassAnagraficaOggetti.UDT_AnagraficaOggetti UDTOggetto = new ClassAnagraficaOggetti.UDT_AnagraficaOggetti();
                UDTOggetto.IDOggetto = Convert.ToInt32(Selezione[1]);
                UDTOggetto.Descrizione = Riga["Descrizione"].ToString();
                UDTOggetto.Icon = Riga["Icon"].ToString();
                UDTOggetto.PathImg = Riga["PathImg"].ToString();
                UDTOggetto.DimW = W;
                UDTOggetto.DimH = H;
                UDTOggetto.PosX = X;
                UDTOggetto.PosY = Y;
                MyOggetti.UDTAnagraficaOggetti = UDTOggetto;
                MyOggetti.Salva("");
            }
            else
            {
                ClassAnagraficaLink MyLink = new ClassAnagraficaLink();
                ClassAnagraficaLink.UDT_AnagraficaLink UDTLink = new ClassAnagraficaLink.UDT_AnagraficaLink();
                // The link branch sets only the ID and the geometry, and saves them through
                // ModificaDimensioniComando rather than Salva.
                UDTLink.IDLink = Convert.ToInt32(Selezione[1]);
                UDTLink.DimW = MyFunct.ImpostaFormatoFloatSave(W.ToString());
                UDTLink.DimH = MyFunct.ImpostaFormatoFloatSave(H.ToString());
                UDTLink.PosX = MyFunct.ImpostaFormatoFloatSave(X.ToString());
                UDTLink.PosY = MyFunct.ImpostaFormatoFloatSave(Y.ToString());
                MyLink.UDTAnagraficaLink = UDTLink;
                MyLink.ModificaDimensioniComando();
            }
        }

        private void tsbProprieta_Click(object sender, EventArgs e)
        {
            // At most one Properties window is used: the open one is found by name, or a new one
            // owned by this form is created. It is then pointed at the current selection and map.
            frmProprieta MyForm = (frmProprieta)Application.OpenForms["frmProprieta"];
            if (MyForm == null)
            {
                MyForm = new frmProprieta(_DatiGlobali);
                MyForm.Show(this);
            }
            MyForm.ImpostaPaginaProprieta(DB.SelectedObj, CurrentMap);
        }
    }
}
