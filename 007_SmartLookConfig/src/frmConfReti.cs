/*
 * Lets the user browse, edit and save networks, the panels (centrali) of each network, and the
 * template objects enabled on each panel. On load the form sets its texts, fills the network list
 * bar and lists the serial ports. Choosing a network fills the detail panel and ugCentrali.
 * Activating a panel row fills ugOggetti with every template for that panel type, checked where a
 * saved row exists. Connection settings are stored as one 'code-parameters' string plus Par0–Par2,
 * which paired methods decode and rebuild. IDRete and the g fields are shared state: the chosen
 * network, and the connection values handed to the device read dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SmartLookConfig
{
    /// <summary>
    /// Network configuration screen. Most handlers catch exceptions themselves and only show the
    /// message, so a failure leaves the screen partly updated rather than stopping the form.
    /// </summary>
    public class frmConfReti : Form
    {
        #region Variabili Private
        /// <summary>
        /// Id of the network chosen in the list bar. It is 0 until one is chosen, and 0 again after
        /// the delete dialog; the save handlers and the add-panel button write it into the records
        /// they store.
        /// </summary>
        int IDRete = 0;
        /// <summary>
        /// Shared application data: StringheGlobali feeds every localized text, and indice_lingua
        /// picks the language of the template descriptions.
        /// </summary>
        globaldatatype _DatiGlobali;

        // parametri di connessione per la lettura centrali
        private string gTipoConnessione = "";
        /// <summary>
        /// gUserName and the other g fields hold the connection values of the current network as
        /// last loaded or saved; they are only read when the device read dialog is opened.
        /// </summary>
        private string gUserName = "";
        private string gPass = "";
        private string gPar0 = "";
        private string gPar1 = "";
        #endregion

        #region Controlli
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlReti;
        private System.Windows.Forms.Button btnNuovaRete;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCreaEliminaRete;
        private System.Windows.Forms.Label lblConfigurazioneReti;
        private System.Windows.Forms.Panel pnlDettaglioRete;
        private System.Windows.Forms.PictureBox pbUnderLine;
        private System.Windows.Forms.Label lblGTipoConnessione;
        private System.Windows.Forms.Label lblGDescrizione;
        private System.Windows.Forms.Label lblDescrizioneRete;
        private System.Windows.Forms.TextBox txtDescrizione;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTipoConnessione;
        private Infragistics.Win.Misc.UltraGroupBox ugbParametriConnessione;
        private System.Windows.Forms.Panel pnlSLan;
        private System.Windows.Forms.TextBox txtSLanPass;
        private System.Windows.Forms.TextBox txtSLanUser;
        private System.Windows.Forms.Label lblLanPASS;
        private System.Windows.Forms.Label lblLanUSER;
        private System.Windows.Forms.Label lblLanIP;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit mtbSLanIP;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// List bar items use IDRete, as text, for their Key, which the selection handler converts
        /// back to a number.
        /// </summary>
        internal Infragistics.Win.UltraWinListBar.UltraListBar ulbListaReti;
        private System.Windows.Forms.Button btnMostraPwdSLan;
        private System.Windows.Forms.Button btnSalvaRete;
        private System.Windows.Forms.Label lblCentraliRete;
        /// <summary>
        /// Both grids are bound to the data sources below and their rows are added as positional
        /// object arrays, so the column order set in InitializeComponent must match the array order
        /// in the loading methods.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ugCentrali;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udCentrali;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnSalvaCentrali;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udOggettiTemplate;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugOggetti;
        private System.Windows.Forms.Button btnSalvaOggettiTemplate;
        private System.Windows.Forms.ProgressBar pbSalvataggioOggetti;
        private System.Windows.Forms.Button btnEliminaReti;
        /// <summary>
        /// Port range is 1–65535 with 5004 as the start value, both set in InitializeComponent; the
        /// LAN decoding falls back to the same 5004.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudSLanPort;
        private System.Windows.Forms.Panel pnlSLanSI;
        private System.Windows.Forms.NumericUpDown nudSLanPort_SI;
        private System.Windows.Forms.Button btnMostraPwdSLanSI;
        private System.Windows.Forms.CheckBox chkCrypt_SI;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit mtbSLanIP_SI;
        private System.Windows.Forms.TextBox txtSLanPass_SI;
        private System.Windows.Forms.Label lblLanPASS_SI;
        private System.Windows.Forms.Label lblLanIP_SI;
        private System.Windows.Forms.Panel pnlCOM;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucbCOM;
        private System.Windows.Forms.Label lblCOM;
        private System.Windows.Forms.Button btnAddCentrali;
        private System.Windows.Forms.Button btnDelCentrali;
        private System.Windows.Forms.Button btnLeggiOggetti;
        private System.Windows.Forms.Button btnCaricaOggetti;
        private System.Windows.Forms.TextBox txtSLanCryptPass_SI;
        private System.Windows.Forms.Button btnMostraCryptPwdSLanSI;
        private Infragistics.Win.Misc.UltraGroupBox ugbParametriComunicazione;
        private System.Windows.Forms.Label lblRitConnessione;
        private System.Windows.Forms.Label lblRitTentativo;
        private System.Windows.Forms.Label lblNTentativi;
        /// <summary>
        /// Designer limits: retry count 1–20, both delays 0–60000.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudRitConnessione;
        private System.Windows.Forms.NumericUpDown nudRitTentativo;
        private System.Windows.Forms.NumericUpDown nudNTentativi;
        #endregion

        /// <summary>
        /// InitializeComponent must run first, since every other member touches the controls it
        /// creates; the global data is only stored here and first used in Load.
        /// </summary>
        public frmConfReti(globaldatatype DatiGlobali)
        {
            InitializeComponent();
            _DatiGlobali = DatiGlobali;
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip and image list,
        /// before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Caricamento lingua
        /// <summary>
        /// Takes every caption from string group 20006 by numeric id, and some ids are shared: all
        /// three save buttons use 106, the show-password buttons 117, and the LAN and _SI address
        /// and password labels 112 and 114. Grid headers are looked up by column key, so renaming a
        /// designer column affects these lines.
        /// </summary>
        public void CaricaLingua()
        {
            #region Titoli
            lblConfigurazioneReti.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 100, true);
            lblCreaEliminaRete.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 101, true);
            btnNuovaRete.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 102, true);
            btnEliminaReti.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 103, true);
            label2.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 104, true);
            ugOggetti.DisplayLayout.Bands[0].Columns["Oggetto"].Header.Caption = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 105, true);
            btnSalvaOggettiTemplate.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 106, true);
            btnCaricaOggetti.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 107, true);
            btnLeggiOggetti.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 108, true);
            lblGDescrizione.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 109, true);
            lblGTipoConnessione.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 110, true);
            ugbParametriConnessione.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 111, true);

            lblLanIP_SI.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 112, true);
            lblLanPASS_SI.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 114, true);
            chkCrypt_SI.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 115, true);
            btnMostraPwdSLanSI.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 117, true);
            btnMostraCryptPwdSLanSI.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 117, true);

            lblLanIP.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 112, true);
            lblLanUSER.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 113, true);
            lblLanPASS.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 114, true);
            btnMostraPwdSLan.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 117, true);

            lblCOM.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 116, true);

            btnSalvaRete.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 106, true);

            lblCentraliRete.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 120, true);
            ugCentrali.DisplayLayout.Bands[0].Columns["Descrizione"].Header.Caption = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 121, true);
            ugCentrali.DisplayLayout.Bands[0].Columns["indirizzo"].Header.Caption = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 122, true);
            ugCentrali.DisplayLayout.Bands[0].Columns["Pin"].Header.Caption = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 123, true);
            ugCentrali.DisplayLayout.Bands[0].Columns["Tipo"].Header.Caption = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 124, true);
            ugCentrali.DisplayLayout.Bands[0].Columns["Pin_Richiesto"].Header.Caption = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 131, true);
            
            btnAddCentrali.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 118, true);
            btnDelCentrali.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 119, true);
            btnSalvaCentrali.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 106, true);
            ugbParametriComunicazione.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 132, true);
            lblNTentativi.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 133, true);
            lblRitTentativo.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 134, true);
            lblRitConnessione.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 135, true);   
            #endregion
        }
        #endregion

        #region Form Load
        private void frmConfReti_Load(object sender, EventArgs e)
        {
            try
            {
                // Set della lingua
                CaricaLingua();
                
                // The title label is moved onto the banner picture so that its transparent
                // background shows the banner image rather than the form colour.
                lblConfigurazioneReti.BackColor = System.Drawing.Color.Transparent;
                lblConfigurazioneReti.Parent = pbBanner;

                //Funzioni di inizializzazione
                CaricaReti();
                // Serial ports are listed only here: CaricaPorteSeriali adds items without
                // clearing first, so a second call would duplicate them. The detail panel stays
                // hidden until a network is chosen.
                CaricaPorteSeriali();

                
                // Disattivazione controlli
                pnlDettaglioRete.Visible = false;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Caricamento Controlli
        // Caricamento tipi connessione configurati
        private void CaricaCombo(string mode, ref Infragistics.Win.UltraWinEditors.UltraComboEditor cmb, int sel, int Par0)
        {
            // Only mode CONNE is handled. Item keys are the stored connection code plus one (0
            // none, 1 serial, 2 standard LAN, 3 _SI LAN). Par0, the network type, chooses what is
            // offered: 1 adds key 2, 2 adds keys 2 and 3, 3 rebuilds the list as none plus key 2,
            // and any other value leaves none and serial. Setting Value last selects sel.
            switch (mode)
            {
                case ("CONNE"):
                    {
                        cmb.Items.Clear();
                        cmb.Items.Add(0, StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 125, true));
                        cmb.Items.Add(1, StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 126, true));

                        switch (Par0)
                        {
                            case 1:
                                cmb.Items.Add(2, StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 127, true));
                                break;
                            case 2:
                                cmb.Items.Add(2, StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 127, true));
                                cmb.Items.Add(3, StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 128, true));
                                break;
                            case 3: //interfacce smart
                                cmb.Items.Clear();
                                cmb.Items.Add(0, StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 125, true));
                                cmb.Items.Add(2,StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 127, true));
                                break;   
                        }
                        cmb.Value=sel;
                        break;
                    }
            }
        }
        
        // Carica parametri di comunicazione
        private void ValorizzaParametriComunicazioneDefault(string Tipo)
        {
            // Sets defaults for retry count, delay per attempt and connection delay from the
            // network type as text. Types 1 and 3 give 6, 3500 and 8000; type 2 gives 2, 200 and
            // 0; any other type leaves the three controls unchanged.
            switch(Tipo)
            {
                case("1"):
                    nudNTentativi.Value = 6;
                    nudRitTentativo.Value = 3500;
                    nudRitConnessione.Value = 8000;
                    break;
                case ("2"):
                    nudNTentativi.Value = 2;
                    nudRitTentativo.Value = 200;
                    nudRitConnessione.Value = 0;
                    break;
                case ("3"):
                    nudNTentativi.Value = 6;
                    nudRitTentativo.Value = 3500;
                    nudRitConnessione.Value = 8000;
                    break;
            }
        }        

        // Lista tipi centrale
        private Infragistics.Win.ValueList GetTipoCentrale(int TipoRete)
        {
            Infragistics.Win.ValueList listaTipi = new Infragistics.Win.ValueList();
            return listaTipi;
        }
        #endregion

        #region  Caricamento Maschere
        
        // Carica parametri di connessione
        private void CaricaMascheraRete(int IDRete)
        {
            // Loads network IDRete and fills the detail panel; when Carica returns false nothing
            // on screen changes. TipoConnessione holds 'code-parameters' with code 0 serial, 1
            // standard LAN or 2 _SI LAN, Par0 and Par1 hold the encryption flag and key, and Par2
            // holds the retry settings.
            try
            {
                //variabili di utilità
                ClassAnagraficaReti myrete = new ClassAnagraficaReti();
                string TipoConnessione = "";
                string UserName = "";
                string Password = "";
                string Par0 = "";
                string Par1 = "";
                bool caricato = false;
                string[] stringa;    // variabile di lavoro per splittare la stringa

                caricato = myrete.Carica(IDRete);
                if (caricato == true)
                {
                    // visualizzazione pannelli decorativi
                    pnlDettaglioRete.Visible = true;
                    pbUnderLine.Visible = true;

                    // Visualizza la descrizione della connessione
                    lblDescrizioneRete.Text = myrete.AnagraficaReti.Tables[0].Rows[0]["Descrizione"].ToString();

                    // Ricavo il tipo di connessione e i parametri di connessione
                    TipoConnessione = myrete.AnagraficaReti.Tables[0].Rows[0]["TipoConnessione"].ToString();
                    UserName = myrete.AnagraficaReti.Tables[0].Rows[0]["UserName"].ToString();
                    Password = myrete.AnagraficaReti.Tables[0].Rows[0]["Password"].ToString();
                    Par0 = myrete.AnagraficaReti.Tables[0].Rows[0]["Par0"].ToString();
                    Par1 = myrete.AnagraficaReti.Tables[0].Rows[0]["Par1"].ToString();
                    
                    // salvataggio per la lettura centrali
                    gTipoConnessione = TipoConnessione;
                    gUserName = UserName;
                    gPass = Password;
                    gPar0 = Par0;
                    gPar1 = Par1;
                    // Par0Connessione is the network Tipo and limits the connection types offered.
                    // The combo value is the stored code plus one, so a string starting '1-'
                    // selects key 2, standard LAN, and an empty code selects key 0.
                    int Par0Connessione = Convert.ToInt32(myrete.AnagraficaReti.Tables[0].Rows[0]["Tipo"]);

                    // eseguo la decodifica sulla stringa
                    stringa = TipoConnessione.Split('-');

                    // Carica il tipo di connessione
                    CaricaCombo("CONNE", ref cmbTipoConnessione, stringa[0].Trim() == "" ? 0 : Convert.ToInt32(stringa[0].Trim())+1, Par0Connessione);

                    // pulizia maschera
                    mtbSLanIP.Text = "";
                    txtSLanUser.Text = "";
                    txtSLanPass.Text = "";

                    mtbSLanIP_SI.Text = "";
                    txtSLanPass_SI.Text = "";
                    chkCrypt_SI.Checked = false;
                    txtSLanCryptPass_SI.Text = "";

                    // Clearing the serial choice keeps a previous network's port from staying
                    // selected when this network is not serial.
                    ucbCOM.SelectedIndex = -1;

                    // Decodifica e riempimente variabili di connessione
                    pnlCOM.Visible = false;
                    // All panels are hidden again because setting the combo value in CaricaCombo
                    // may already have shown one through the ValueChanged handler; the switch then
                    // shows only the panel for the stored code.
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = false;
                    
                    // The code must be a number, or the conversion above throws and the outer
                    // catch only shows the message. An empty string, which CodificaTipoConnessione
                    // returns when no connection is chosen, selects no connection and matches no
                    // case below.
                    switch(stringa[0].Trim())
                    {
                        case ("0"):
                            // Porta seriale
                            pnlCOM.Visible = true;
                            //COM
                            // The serial parameter is the full port name as listed by
                            // CaricaPorteSeriali, which is the value key of the matching ucbCOM item.
                            ucbCOM.Value = stringa[1].Trim();
                            break;
                        case ("1"):
                            // Standard LAN
                            pnlSLan.Visible = true;
                            string[] parametriLAN;
                            parametriLAN = stringa[1].Trim().Split(':');
                            // The LAN parameter is 'address:port'. With exactly one colon, e.g.
                            // 'x:6000', the port becomes 6000; otherwise it falls back to 5004.
                            // The address is always the text before any colon.
                            if (parametriLAN.Length == 2)
                            {
                                nudSLanPort.Value=Convert.ToInt32(parametriLAN[1].Trim());
                            }
                            else
                            {
                                nudSLanPort.Value = 5004; // Default port !
                            }
                            mtbSLanIP.Text = parametriLAN[0].Trim();
                            txtSLanUser.Text = UserName;
                            txtSLanPass.Text = Password;
                            break;
                        case ("2"):
                            // Smart Living LAN
                            pnlSLanSI.Visible = true;
                            // Non ha username
                            string[] parametriLAN_SI;
                            parametriLAN_SI = stringa[1].Trim().Split(':');
                            // Same parsing as the standard LAN case. This type stores no user
                            // name, and Par0 '1', as written by CodificaCryptConnessione, turns
                            // encryption on and loads Par1 as its key.
                            if (parametriLAN_SI.Length == 2)
                            {
                                nudSLanPort_SI.Value = Convert.ToInt32(parametriLAN_SI[1].Trim());
                            }
                            else
                            {
                                nudSLanPort_SI.Value = 5004; // Default port !
                            }
                            mtbSLanIP_SI.Text = parametriLAN_SI[0].Trim();
                            txtSLanPass_SI.Text = Password;
                            chkCrypt_SI.Checked = (Par0 == "1");
                            // Setting Checked above has already run chkCrypt_SI_CheckedChanged;
                            // this branch sets the same Enabled state again and writes the key
                            // text after it.
                            if (chkCrypt_SI.Checked)
                            {
                                txtSLanCryptPass_SI.Text = Par1;
                                txtSLanCryptPass_SI.Enabled = true;

                            }
                            else
                            {
                                txtSLanCryptPass_SI.Text = "";
                                txtSLanCryptPass_SI.Enabled = false;
                            }
                            break;
                    }

                    txtDescrizione.Text = myrete.AnagraficaReti.Tables[0].Rows[0]["Descrizione"].ToString();
                    
                    // Carico parametri tentativi di comunicazione
                    string strParCom = myrete.AnagraficaReti.Tables[0].Rows[0]["Par2"].ToString();

                    // Par2 holds 'count#attempt delay#connection delay', e.g. '6#3500#8000', as
                    // built by StringaParametriComunicazione. An empty value, or one that does not
                    // split into exactly three parts, falls back to the defaults for the network
                    // Tipo.
                    if (strParCom.Trim() == "")
                    {
                        ValorizzaParametriComunicazioneDefault(myrete.AnagraficaReti.Tables[0].Rows[0]["Tipo"].ToString());
                    }
                    else
                    {
                        string[] parCom;
                        parCom = strParCom.Split('#');
                        if (parCom.Length == 3)
                        {
                            // Each part is converted on its own, so a part that is not a number
                            // sets only its own control to 0 and the other two still load.
                            try
                            {
                                nudNTentativi.Value = Convert.ToInt32(parCom[0]);
                            }
                            catch
                            {
                                nudNTentativi.Value = 0;
                            }
                            try
                            {
                                nudRitTentativo.Value = Convert.ToInt32(parCom[1]);
                            }
                            catch
                            {
                                nudRitTentativo.Value = 0;
                            }
                            try
                            {
                                nudRitConnessione.Value = Convert.ToInt32(parCom[2]);
                            }
                            catch
                            {
                                nudRitConnessione.Value = 0;
                            }
                        }
                        else
                        {
                            ValorizzaParametriComunicazioneDefault(myrete.AnagraficaReti.Tables[0].Rows[0]["Tipo"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        /// <summary>
        /// Only forwards to CaricaMascheraRete; ulbListaReti_ItemSelected calls it before
        /// CaricaCentrali.
        /// </summary>
        private void CaricaRete(int IDRete)
        {
            CaricaMascheraRete(IDRete);
        }
        #endregion

        #region Caricamento controlli maschera centrale
        // Caricamento oggetti singola centrale
        private void CaricaOggettiCentrale(int IDCentrale, int Tipo)
        {
            // Shows the object grid and its buttons, then rebuilds udOggettiTemplate with one row
            // per template of panel type Tipo, in template table order. If the panel's saved rows
            // fail to load, the grid is left empty.
            try
            {
                bool booCaricato = false;
                ClassAnagraficaTemplate myAnagraficaTemplate = new ClassAnagraficaTemplate();
                ClassAnagraficaRigheCentrali clRigheCentrale = new ClassAnagraficaRigheCentrali();

                ugOggetti.Visible = true;
                btnLeggiOggetti.Visible = true;
                btnCaricaOggetti.Visible = true;
                btnSalvaOggettiTemplate.Visible = true;

                udOggettiTemplate.Rows.Clear();

                booCaricato = clRigheCentrale.Carica(IDCentrale);
                if (booCaricato == true)
                {
                    booCaricato = myAnagraficaTemplate.Carica(Tipo, _DatiGlobali.indice_lingua, true);
                    // IDRiga is the 1-based position in the template list, so the third template
                    // gets 3 whether or not it was saved before.
                    for (int i = 0; i < myAnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows.Count; i++)
                    {
                        DataRow[] mrRighe;
                        object[] parametri = new object[5];

                        // Saved rows are matched to the template by IDTemplate, and only the first
                        // match is used. A match gives a checked row with the saved description;
                        // no match gives an unchecked row with the template's short description.
                        mrRighe = clRigheCentrale.AnagraficaRigheCentrali.Tables[0].Select("IDTemplate=" + myAnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows[i]["IDTemplate"].ToString());

                        if (mrRighe.Length > 0)
                        {
                            parametri[0] = i + 1;
                            parametri[1] = mrRighe[0]["IDCentrale"];
                            parametri[2] = mrRighe[0]["IDtemplate"];
                            parametri[3] = true;
                            parametri[4] = mrRighe[0]["Descrizione"];
                        }
                        else
                        {
                            parametri[0] = i + 1;
                            parametri[1] = IDCentrale;
                            parametri[2] = myAnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows[i]["IDTemplate"];
                            parametri[3] = false;
                            parametri[4] = myAnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows[i]["DescrizioneBreve"];
                        }
                        // Array order follows the data source columns: IDRiga, IDCentrale,
                        // IDTemplate, Selected, Oggetto.
                        udOggettiTemplate.Rows.Add(parametri);

                    }
                    
                    myAnagraficaTemplate = null;
                }
                clRigheCentrale = null;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Funzioni di caricamento
        // Caricamento Centrali di una rete
        private void CaricaCentrali(int IDRete)
        {
            // Refills udCentrali with the panels of network IDRete and also empties the object
            // list, so that objects of a panel from another network do not stay on screen.
            try
            {
                ClassAnagraficaCentrale myCentrale = new ClassAnagraficaCentrale();
                
                ugCentrali.DisplayLayout.Bands[0].Columns["tipo"].ValueList = GetTipoCentrale(IDRete);
                udCentrali.Rows.Clear();
                udOggettiTemplate.Rows.Clear();

                // Carica l'anagrafica delle centrali relative alla rete
                myCentrale.CaricaCentraliRete(IDRete);

                //Popola il datasource
                for (int i = 0; i < myCentrale.AnagraficaCentrale.Tables[0].Rows.Count; i++)
                {
                    // Order matches udCentrali: IDCentrale, Descrizione, Indirizzo, Pin, Tipo,
                    // Pin_Richiesto; the last comes from the stored Pin_Richiesta field.
                    object[] parametri = new object[6];
                    parametri[0] = myCentrale.AnagraficaCentrale.Tables[0].Rows[i]["IDCentrale"];
                    parametri[1] = myCentrale.AnagraficaCentrale.Tables[0].Rows[i]["Descrizione"];
                    parametri[2] = myCentrale.AnagraficaCentrale.Tables[0].Rows[i]["Indirizzo"];
                    parametri[3] = myCentrale.AnagraficaCentrale.Tables[0].Rows[i]["Pin"];
                    parametri[4] = myCentrale.AnagraficaCentrale.Tables[0].Rows[i]["Tipo"];
                    parametri[5] = myCentrale.AnagraficaCentrale.Tables[0].Rows[i]["Pin_Richiesta"];
                    udCentrali.Rows.Add(parametri);
                }
                
                // Marks the first row selected; objects are loaded by ugCentrali_AfterRowActivate,
                // not here. The first panel's Tipo alone decides whether the whole Indirizzo
                // column can be edited: only when that Tipo is 1.
                if (udCentrali.Rows.Count > 0)
                {
                    ugCentrali.Rows[0].Selected = true;

                    if (Convert.ToInt32(myCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"]) != 1)
                        udCentrali.Band.Columns["Indirizzo"].ReadOnly = Infragistics.Win.DefaultableBoolean.True;
                    else
                        udCentrali.Band.Columns["Indirizzo"].ReadOnly = Infragistics.Win.DefaultableBoolean.False;
                }

                myCentrale = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Caricamento reti
        private void CaricaReti()
        {
            // Rebuilds the list bar from the rows Carica(0) returns. Items are cleared first, so
            // reloading after a save, add or delete does not duplicate them.
            try
            {
                ClassAnagraficaReti myAnagraficaReti = new ClassAnagraficaReti();
                Infragistics.Win.UltraWinListBar.Item MyListBarItem;
                int Icona = 0;

                //Reset dichiarazione di un nuovo item
                this.ulbListaReti.Groups[0].Items.Clear();

                if (myAnagraficaReti.Carica(0))
                {
                    for (int i = 0; i < myAnagraficaReti.AnagraficaReti.Tables[0].Rows.Count; i++)
                    {
                        // Tipo 2 gets large image 1 of imageList1; every other type gets image 0.
                        switch (Convert.ToInt32(myAnagraficaReti.AnagraficaReti.Tables[0].Rows[i]["Tipo"]))
                        {
                            //Smart loop
                            case 1:
                                Icona = 0;
                                break;
                            //Smart Living
                            case 2:
                                Icona = 1;
                                break;
                            default:
                                Icona = 0;
                                break;
                        }

                        MyListBarItem = new Infragistics.Win.UltraWinListBar.Item();
                        MyListBarItem.Appearance.TextVAlign = Infragistics.Win.VAlign.Bottom;
                        MyListBarItem.Appearance.ImageVAlign = Infragistics.Win.VAlign.Top;
                        MyListBarItem.Appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
                        MyListBarItem.LargeImageIndex = Icona;
                        MyListBarItem.Key = myAnagraficaReti.AnagraficaReti.Tables[0].Rows[i]["IDRete"].ToString();
                        MyListBarItem.Text = myAnagraficaReti.AnagraficaReti.Tables[0].Rows[i]["Descrizione"].ToString();

                        this.ulbListaReti.Groups[0].Items.Add(MyListBarItem);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // Caricamento porte di comunicazione
        private void CaricaPorteSeriali()
        {
            // Adds one item per name from SerialPort.GetPortNames, with the name as both value and
            // text. A stored name set as ucbCOM.Value when loading and ucbCOM.Text read when
            // saving therefore refer to the same string.
            int iCom = 0;
            string[] names = System.IO.Ports.SerialPort.GetPortNames();
            foreach (string name in names)
            {
                // il valore è il nome stesso ("COM3", "/dev/ttyS0"): sotto Linux il nome non finisce con un numero univoco
                ucbCOM.Items.Add(name,name);
            }
        }
        #endregion

        #region Eventi Controlli
        /// <summary>
        /// Shows only the parameter panel for the chosen key: 0 none, 1 serial, 2 standard LAN, 3
        /// _SI LAN. The three panels fill the same group box, so visibility alone decides which one
        /// is seen. A null value converts to 0 and hides all three; other values change nothing.
        /// </summary>
        private void cmbTipoConnessione_ValueChanged(object sender, EventArgs e)
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case (0): // Nessuna connessione
                    pnlCOM.Visible = false;
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = false;
                    break;
                case (1): // Porta Seriale
                    pnlCOM.Visible = true;
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = false;
                    break;
                case (2): // Standard LAN
                    pnlCOM.Visible = false;
                    pnlSLan.Visible = true;
                    pnlSLanSI.Visible = false;
                    break;
                case (3): // Cloud Smart Living IP
                    pnlCOM.Visible = false;
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = true;
                    break;
            }
            
        }
        
        /// <summary>
        /// Stores the chosen network's id, then loads its detail panel and its panel grid, in that
        /// order.
        /// </summary>
        private void ulbListaReti_ItemSelected(object sender, Infragistics.Win.UltraWinListBar.ItemEventArgs e)
        {
            IDRete = Convert.ToInt32(e.Item.Key);
            CaricaRete(IDRete);
            CaricaCentrali(IDRete);
        }

        /// <summary>
        /// Toggles between masked and plain text; a PasswordChar of 0 shows the characters.
        /// </summary>
        private void btnMostraPwdSLan_Click(object sender, EventArgs e)
        {
            if (txtSLanPass.PasswordChar == '*')
            {
                txtSLanPass.PasswordChar = Convert.ToChar(0);
            }
            else
            {
                txtSLanPass.PasswordChar = '*';
            }
            
            txtSLanPass.Refresh();            
        }
        
        /// <summary>
        /// Same toggle for the _SI LAN password box.
        /// </summary>
        private void btnMostraPwdSLanSI_Click(object sender, EventArgs e)
        {
            if (txtSLanPass_SI.PasswordChar == '*')
            {
                txtSLanPass_SI.PasswordChar = Convert.ToChar(0);
            }
            else
            {
                txtSLanPass_SI.PasswordChar = '*';
            }
            txtSLanPass_SI.Refresh();
        }
        
        /// <summary>
        /// Builds TipoConnessione from the stored code, which is the combo key minus one, then '-'
        /// and the parameters. Key 1 gives '0-' plus the port name, key 2 gives '1-address:port'
        /// from the LAN fields, and key 3 gives '2-address:port' from the _SI fields; with port
        /// 5004 the string ends ':5004'. Key 0 or no value gives an empty string.
        /// </summary>
        private string CodificaTipoConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1 :
                    return "0-" + ucbCOM.Text;
                case 2 :
                    return "1-" + mtbSLanIP.Text + ":" + nudSLanPort.Value.ToString();
                case 3:
                    return "2-" + mtbSLanIP_SI.Text + ":" + nudSLanPort_SI.Value.ToString();
                default :
                    return "";
            }
        }
        
        /// <summary>
        /// Only standard LAN has a user name; every other type stores an empty one.
        /// </summary>
        private string CodificaUserNameConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1: //Porta seriale
                    // Non esiste il parametro username
                    return "";
                case 2: // LAN normale
                    return txtSLanUser.Text;
                case 3: // Smart Living Cloud/IP
                    // Non esiste Username
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Password comes from the panel of the chosen type: standard LAN and _SI LAN each have
        /// their own box, and serial or none store an empty one.
        /// </summary>
        private string CodificaPasswordConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1: //Porta seriale
                    // Non esiste il parametro password
                    return "";
                case 2: // LAN normale
                    return txtSLanPass.Text;
                case 3: // Smart Living Cloud/IP
                    return txtSLanPass_SI.Text;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Par0 is '1' or '0' from the encryption box for _SI LAN and empty for the other types;
        /// CaricaMascheraRete treats only '1' as encryption on.
        /// </summary>
        private string CodificaCryptConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1: //Porta seriale
                    // Non esiste il parametro cripta
                    return "";
                case 2: // LAN normale
                    // Non esiste il parametro cripta
                    return "";
                case 3: // Smart Living Cloud/IP
                    if (chkCrypt_SI.Checked)
                        return "1"; 
                    else
                        return "0";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Par1 is the key text for _SI LAN only. Unchecking encryption clears that box, so Par1 is
        /// then saved empty.
        /// </summary>
        private string CodificaPar1Connessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1: //Porta seriale
                    // Non esiste la chiave di criptazione
                    return "";
                case 2: // LAN normale
                    // Non esiste la chiave di criptazione
                    return "";
                case 3: // Smart Living Cloud/IP
                    return txtSLanCryptPass_SI.Text;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Joins retry count, delay per attempt and connection delay with '#'; e.g. 6, 3500 and
        /// 8000 give '6#3500#8000', the three-part form CaricaMascheraRete parses.
        /// </summary>
        private string StringaParametriComunicazione()
        {
            string ritornoFunzione="";
            string NumTentativi="";
            string RitTententivo = "";
            string RitConnessione = "";
            
            NumTentativi = Convert.ToString(nudNTentativi.Value);
            RitTententivo = Convert.ToString(nudRitTentativo.Value);
            RitConnessione = Convert.ToString(nudRitConnessione.Value);
            ritornoFunzione = NumTentativi + "#" + RitTententivo + "#" + RitConnessione;
            return ritornoFunzione;
        }

        //+++ FUNCTION SalvataggioamentoRETE SMARTLOOK3
        private void button1_Click(object sender, EventArgs e)
        {
            // Saves the chosen network from the detail panel. The Codifica methods read only the
            // panel of the currently chosen type, so values left in hidden panels of other types
            // are not stored.
            try
            {
                ClassAnagraficaReti myRete = new ClassAnagraficaReti();
                ClassAnagraficaReti.UDT_AnagraficaReti newRow;
                newRow = new ClassAnagraficaReti.UDT_AnagraficaReti();
               
                newRow.IDRete = IDRete;
                newRow.Descrizione = txtDescrizione.Text;
                newRow.TipoConnessione = CodificaTipoConnessione();
                newRow.UserName = CodificaUserNameConnessione();
                newRow.Password = CodificaPasswordConnessione();
                newRow.Par0 = CodificaCryptConnessione();
                newRow.Par1 = CodificaPar1Connessione();
                
                // salvataggio per la lettura centrali
                gTipoConnessione = newRow.TipoConnessione;
                gUserName = newRow.UserName;
                gPass = newRow.Password;
                gPar0 = newRow.Par0;
                gPar1 = newRow.Par1;
               
               
                // The g fields were updated just above so that the device read dialog uses these
                // just-saved values without reloading the network. Par3 and Par4 are stored empty.
                newRow.Par2 = StringaParametriComunicazione();
                newRow.Par3 = "";   
                newRow.Par4 = "";
                myRete.UDTAnagraficaReti = newRow;
                myRete.Salva("");

                // The list bar is rebuilt so that a changed description shows on its item.
                CaricaReti();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        private void btnSalvaCentrali_Click(object sender, EventArgs e)
        {
            // Writes each grid row back as its own record under the current IDRete. Rows are saved
            // one by one, so if a row fails, for example on a cell whose Value is null, the rows
            // before it stay saved and the rest are skipped.
            try
            {
                ClassAnagraficaCentrale myCentrali;
                ClassAnagraficaCentrale.UDT_AnagraficaCentrale newRow;

                for (int i = 0; i < ugCentrali.Rows.Count; i++)
                {
                    myCentrali = new ClassAnagraficaCentrale();
                    newRow = new ClassAnagraficaCentrale.UDT_AnagraficaCentrale();

                    newRow.IDCentrale = Convert.ToInt32(ugCentrali.Rows[i].Cells["IDCentrale"].Value);
                    newRow.Descrizione = ugCentrali.Rows[i].Cells["Descrizione"].Value.ToString();
                    newRow.Indirizzo = ugCentrali.Rows[i].Cells["Indirizzo"].Value.ToString();
                    newRow.IDRete = IDRete.ToString();
                    newRow.Tipo = ugCentrali.Rows[i].Cells["Tipo"].Value.ToString();
                    newRow.Pin = ugCentrali.Rows[i].Cells["Pin"].Value.ToString();
                    newRow.Pin_Richiesta = Convert.ToBoolean(ugCentrali.Rows[i].Cells["Pin_Richiesto"].Value);
                    myCentrali.UDTAnagraficaCentrale = newRow;
                    myCentrali.Salva();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSalvaOggettiTemplate_Click(object sender, EventArgs e)
        {
            // Replaces the saved objects of the shown panel. All of its rows are deleted first,
            // using the IDCentrale of the first grid row, and then only checked rows are saved, so
            // unchecking a row removes it. With an empty grid nothing is deleted or saved.
            try
            {
                ClassAnagraficaRigheCentrali myRigheCentrale = new ClassAnagraficaRigheCentrali();
                ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali newRigheCentrale;
                
                newRigheCentrale = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();

                this.Cursor = Cursors.WaitCursor;

                if (ugOggetti.Rows.Count > 0)
                    myRigheCentrale.Elimina(Convert.ToInt32(ugOggetti.Rows[0].Cells["IDCentrale"].Value));

                pbSalvataggioOggetti.Visible = true;
                pbSalvataggioOggetti.Minimum = 0;
                // The bar counts every row, checked or not, so it reaches its maximum exactly when
                // the loop ends.
                pbSalvataggioOggetti.Maximum = ugOggetti.Rows.Count;
                pbSalvataggioOggetti.Value = 0;

                for (int i = 0; i < ugOggetti.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(ugOggetti.Rows[i].Cells["Selected"].Value) == true)
                    {
                        newRigheCentrale = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();
                        newRigheCentrale.IDCentrale = Convert.ToInt32(ugOggetti.Rows[i].Cells["IDCentrale"].Value);
                        newRigheCentrale.IDRiga = Convert.ToInt32(ugOggetti.Rows[i].Cells["IDRiga"].Value);
                        newRigheCentrale.Descrizione = Convert.ToString(ugOggetti.Rows[i].Cells["Oggetto"].Value);
                        newRigheCentrale.IDTemplate = Convert.ToString(ugOggetti.Rows[i].Cells["IDTemplate"].Value);
                        myRigheCentrale.UDTAnagraficaRigheCentrali =newRigheCentrale;
                        myRigheCentrale.Salva();
                        // DoEvents lets the form repaint between saves.
                        Application.DoEvents();
                    }
                    pbSalvataggioOggetti.Value = pbSalvataggioOggetti.Value + 1;
                    pbSalvataggioOggetti.Refresh();
                }
                myRigheCentrale = null;

                pbSalvataggioOggetti.Visible = false;

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Funzioni bottoni
        /// <summary>
        /// Opens the new-network dialog modally and rebuilds the list afterwards, whether or not a
        /// network was added.
        /// </summary>
        private void btnNuovaRete_Click(object sender, EventArgs e)
        {
            frmInserisciRete myRete = new frmInserisciRete(_DatiGlobali);
                myRete.ShowDialog();
                CaricaReti();
        }

        private void btnEliminaReti_Click(object sender, EventArgs e)
        {
            try
            { 
                frmEliminaReti myEliminaRete = new frmEliminaReti(_DatiGlobali);
                myEliminaRete.ShowDialog();

                //Dopo la distruzione della form ... riazzera tutto
                IDRete = 0;
                CaricaReti();
                // The detail panel and the object controls are hidden because what they showed may
                // have been deleted; choosing a network and activating a panel row shows them
                // again.
                pnlDettaglioRete.Visible = false;
                ugOggetti.Visible = false;
                btnLeggiOggetti.Visible = false;
                btnCaricaOggetti.Visible = false;
                btnSalvaOggettiTemplate.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        private void btnAddCentrali_Click(object sender, EventArgs e)
        {
            try
            { 
                // Stores a new panel on the current network with IDCentrale 0, default description
                // string 129, address '0', Tipo '1' and no PIN. It then reloads the grid from
                // storage, so the grid shows the record as saved.
                ClassAnagraficaCentrale clsCentrale = new ClassAnagraficaCentrale();
                ClassAnagraficaCentrale.UDT_AnagraficaCentrale newRow;
                newRow = new ClassAnagraficaCentrale.UDT_AnagraficaCentrale();
                newRow.IDCentrale = 0;
                newRow.Descrizione = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 129, true);
                newRow.Indirizzo = "0";
                newRow.IDRete = IDRete.ToString();
                newRow.Tipo = "1";
                newRow.Pin = "";
                clsCentrale.UDTAnagraficaCentrale = newRow;
                clsCentrale.Salva();
                
                //Ricarca le centrali
                CaricaCentrali(IDRete);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        
        private void ugCentrali_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                // Cells are read by position: 0 is IDCentrale and 4 is the hidden Tipo column.
                int IDCentrale = Convert.ToInt32(ugCentrali.ActiveRow.Cells[0].Value);
                int Tipo = Convert.ToInt32(ugCentrali.ActiveRow.Cells[4].Value);
                
                // Panels can be added or removed only while a Tipo 1 panel is active; for any
                // other type both buttons are hidden.
                if (Tipo == 1)
                {
                    btnAddCentrali.Visible = true;
                    btnDelCentrali.Visible = true;
                }
                else
                {
                    btnAddCentrali.Visible = false;
                    btnDelCentrali.Visible = false;
                }

                CaricaOggettiCentrale(IDCentrale,Tipo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        
        private void btnDelCentrali_Click(object sender, EventArgs e)
        {
            try
            {
                int IDCentrale = 0;
                ClassAnagraficaCentrale clsCentrale = new ClassAnagraficaCentrale();
                // Deletion needs an active row and OK on confirmation text 130; Cancel changes
                // nothing. EliminaCentraleDaTutto gets the panel id, and the grid is then
                // reloaded.
                if ((ugCentrali.ActiveRow != null) && (MessageBox.Show(StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 130, true), "", MessageBoxButtons.OKCancel) == DialogResult.OK))
                {
                    IDCentrale = Convert.ToInt32(ugCentrali.ActiveRow.Cells[0].Value);
                    clsCentrale.EliminaCentraleDaTutto(IDCentrale);
                    CaricaCentrali(IDRete);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ugOggetti_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                ClassAnagraficaTemplate myAnag = new ClassAnagraficaTemplate();
                int IDTemplate = 0;

                // Cell 2 is the hidden IDTemplate column.
                IDTemplate = Convert.ToInt32(ugOggetti.ActiveRow.Cells[2].Value);
                bool caricato = myAnag.Carica(IDTemplate, "");
                if (caricato)
                {
                    int IDGruppo = Convert.ToInt32(myAnag.AnagraficaTemplate.Tables[0].Rows[0]["IDGruppo"]);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCaricaOggetti_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs an active panel row; without one, this access throws and the catch only
                // shows the message.
                string IDCentrale = ugCentrali.ActiveRow.Cells[0].Value.ToString();
                string iTipo = ugCentrali.ActiveRow.Cells[4].Value.ToString();
                // The object grid itself is passed to the dialog; afterwards the list is rebuilt
                // from storage for the same panel.
                frmCaricaCentraleFile myForm = new frmCaricaCentraleFile(IDCentrale, iTipo, ugOggetti, _DatiGlobali);
                myForm.ShowDialog();
                CaricaOggettiCentrale(Convert.ToInt32(IDCentrale), Convert.ToInt32(iTipo));
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnLeggiOggetti_Click(object sender, EventArgs e)
        {
            try
            {
                // carica oggetti
                string IDCentrale = ugCentrali.ActiveRow.Cells[0].Value.ToString();
                string iTipo = ugCentrali.ActiveRow.Cells[4].Value.ToString();

                // Connection values come from the g fields, that is, the network as last loaded or
                // saved, not from unsaved edits in the detail panel.
                frmCaricaCentraleCentrale myForm = new frmCaricaCentraleCentrale(gTipoConnessione, gUserName, gPass, gPar0, gPar1,IDRete.ToString(),IDCentrale, iTipo, ugOggetti, _DatiGlobali);
                // After the dialog closes, CaricaCentrali empties the object list, so the objects
                // must be reloaded after it, using the panel id and type read before the dialog
                // opened.
                myForm.ShowDialog();

                // aggiorna descrizioni centrali
                CaricaCentrali(IDRete);

                // aggiorna lista oggetti
                CaricaOggettiCentrale(Convert.ToInt32(IDCentrale), Convert.ToInt32(iTipo));
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Same toggle for the encryption key box.
        /// </summary>
        private void btnMostraCryptPwdSLanSI_Click(object sender, EventArgs e)
        {
            if (txtSLanCryptPass_SI.PasswordChar == '*')
            {
                txtSLanCryptPass_SI.PasswordChar = Convert.ToChar(0);
            }
            else
            {
                txtSLanCryptPass_SI.PasswordChar = '*';
            }
            txtSLanCryptPass_SI.Refresh();
        }

        /// <summary>
        /// Unchecking also clears the key, so CodificaPar1Connessione then saves an empty Par1.
        /// </summary>
        private void chkCrypt_SI_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCrypt_SI.Checked)
            {
                txtSLanCryptPass_SI.Enabled = true;
            }
            else
            {
                txtSLanCryptPass_SI.Enabled = false;
                txtSLanCryptPass_SI.Text = "";
            }
        }

        private void lblGDescrizione_Click(object sender, EventArgs e)
        {
        }

        private void txtDescrizione_TextChanged(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. The column order of both grid bands and data sources, set here, is what
        /// the positional row arrays and Cells[0], Cells[2] and Cells[4] rely on. The three
        /// connection panels share one group box, each docked to fill it, and the Load, selection
        /// and click handlers used above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfReti));
            Infragistics.Win.Appearance appearanceOggetti = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand bandOggetti = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOggettiIDRiga = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDRiga");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOggettiIDCentrale = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDCentrale");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOggettiIDTemplate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDTemplate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOggettiSelected = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Selected");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOggettiOggetto = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Oggetto");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-2848);
            Infragistics.Win.Appearance appearanceCelleOggetti = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceRigheOggetti = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOggettiIDRiga = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDRiga");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOggettiIDCentrale = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDCentrale");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOggettiIDTemplate = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDTemplate");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOggettiSelected = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Selected");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOggettiOggetto = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Oggetto");
            Infragistics.Win.Appearance appearanceListaReti = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group groupReti = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.UltraWinListBar.Item itemReti = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearanceItemReti = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceCentrali = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand bandCentrali = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCentraliIDCentrale = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDCentrale");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCentraliDescrizione = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Descrizione");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCentraliIndirizzo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Indirizzo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCentraliPin = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Pin");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCentraliTipo = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tipo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colCentraliPinRichiesto = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Pin_Richiesto");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion9 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion10 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion11 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion12 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-1708);
            Infragistics.Win.Appearance appearanceCelleCentrali = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearanceRigheCentrali = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCentraliIDCentrale = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDCentrale");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCentraliDescrizione = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Descrizione");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCentraliIndirizzo = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Indirizzo");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCentraliPin = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Pin");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCentraliTipo = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tipo");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCentraliPinRichiesto = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Pin_Richiesto");
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtSLanCryptPass_SI = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlReti = new System.Windows.Forms.Panel();
            this.btnLeggiOggetti = new System.Windows.Forms.Button();
            this.btnCaricaOggetti = new System.Windows.Forms.Button();
            this.btnEliminaReti = new System.Windows.Forms.Button();
            this.pbSalvataggioOggetti = new System.Windows.Forms.ProgressBar();
            this.btnSalvaOggettiTemplate = new System.Windows.Forms.Button();
            this.ugOggetti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udOggettiTemplate = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ulbListaReti = new Infragistics.Win.UltraWinListBar.UltraListBar();
            this.btnNuovaRete = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCreaEliminaRete = new System.Windows.Forms.Label();
            this.pnlDettaglioRete = new System.Windows.Forms.Panel();
            this.ugbParametriConnessione = new Infragistics.Win.Misc.UltraGroupBox();
            this.pnlSLan = new System.Windows.Forms.Panel();
            this.nudSLanPort = new System.Windows.Forms.NumericUpDown();
            this.btnMostraPwdSLan = new System.Windows.Forms.Button();
            this.mtbSLanIP = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtSLanPass = new System.Windows.Forms.TextBox();
            this.txtSLanUser = new System.Windows.Forms.TextBox();
            this.lblLanPASS = new System.Windows.Forms.Label();
            this.lblLanUSER = new System.Windows.Forms.Label();
            this.lblLanIP = new System.Windows.Forms.Label();
            this.pnlCOM = new System.Windows.Forms.Panel();
            this.ucbCOM = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblCOM = new System.Windows.Forms.Label();
            this.pnlSLanSI = new System.Windows.Forms.Panel();
            this.btnMostraCryptPwdSLanSI = new System.Windows.Forms.Button();
            this.nudSLanPort_SI = new System.Windows.Forms.NumericUpDown();
            this.btnMostraPwdSLanSI = new System.Windows.Forms.Button();
            this.chkCrypt_SI = new System.Windows.Forms.CheckBox();
            this.mtbSLanIP_SI = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtSLanPass_SI = new System.Windows.Forms.TextBox();
            this.lblLanPASS_SI = new System.Windows.Forms.Label();
            this.lblLanIP_SI = new System.Windows.Forms.Label();
            this.ugbParametriComunicazione = new Infragistics.Win.Misc.UltraGroupBox();
            this.nudRitConnessione = new System.Windows.Forms.NumericUpDown();
            this.nudRitTentativo = new System.Windows.Forms.NumericUpDown();
            this.nudNTentativi = new System.Windows.Forms.NumericUpDown();
            this.lblRitConnessione = new System.Windows.Forms.Label();
            this.lblRitTentativo = new System.Windows.Forms.Label();
            this.lblNTentativi = new System.Windows.Forms.Label();
            this.btnDelCentrali = new System.Windows.Forms.Button();
            this.btnAddCentrali = new System.Windows.Forms.Button();
            this.btnSalvaRete = new System.Windows.Forms.Button();
            this.btnSalvaCentrali = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ugCentrali = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udCentrali = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.lblCentraliRete = new System.Windows.Forms.Label();
            this.cmbTipoConnessione = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtDescrizione = new System.Windows.Forms.TextBox();
            this.pbUnderLine = new System.Windows.Forms.PictureBox();
            this.lblGTipoConnessione = new System.Windows.Forms.Label();
            this.lblGDescrizione = new System.Windows.Forms.Label();
            this.lblDescrizioneRete = new System.Windows.Forms.Label();
            this.lblConfigurazioneReti = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlReti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugOggetti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOggettiTemplate)).BeginInit();
            this.pnlDettaglioRete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbParametriConnessione)).BeginInit();
            this.ugbParametriConnessione.SuspendLayout();
            this.pnlSLan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort)).BeginInit();
            this.pnlCOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucbCOM)).BeginInit();
            this.pnlSLanSI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort_SI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbParametriComunicazione)).BeginInit();
            this.ugbParametriComunicazione.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRitConnessione)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRitTentativo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNTentativi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugCentrali)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCentrali)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoConnessione)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUnderLine)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.BackColor = System.Drawing.Color.Yellow;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // txtSLanCryptPass_SI
            // 
            this.txtSLanCryptPass_SI.Location = new System.Drawing.Point(141, 53);
            this.txtSLanCryptPass_SI.Name = "txtSLanCryptPass_SI";
            this.txtSLanCryptPass_SI.PasswordChar = '*';
            this.txtSLanCryptPass_SI.Size = new System.Drawing.Size(74, 20);
            this.txtSLanCryptPass_SI.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtSLanCryptPass_SI, "Type the installer code as the encryption key");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "SmartLoop.bmp");
            this.imageList1.Images.SetKeyName(1, "SmartLiving.bmp");
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(794, 74);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBanner.TabIndex = 43;
            this.pbBanner.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 74);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.pnlReti);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.splitContainer1.Panel2.Controls.Add(this.pnlDettaglioRete);
            this.splitContainer1.Size = new System.Drawing.Size(794, 698);
            this.splitContainer1.SplitterDistance = 435;
            this.splitContainer1.TabIndex = 44;
            // 
            // pnlReti
            // 
            this.pnlReti.AutoScroll = true;
            this.pnlReti.BackColor = System.Drawing.Color.White;
            this.pnlReti.Controls.Add(this.btnLeggiOggetti);
            this.pnlReti.Controls.Add(this.btnCaricaOggetti);
            this.pnlReti.Controls.Add(this.btnEliminaReti);
            this.pnlReti.Controls.Add(this.pbSalvataggioOggetti);
            this.pnlReti.Controls.Add(this.btnSalvaOggettiTemplate);
            this.pnlReti.Controls.Add(this.ugOggetti);
            this.pnlReti.Controls.Add(this.ulbListaReti);
            this.pnlReti.Controls.Add(this.btnNuovaRete);
            this.pnlReti.Controls.Add(this.label2);
            this.pnlReti.Controls.Add(this.lblCreaEliminaRete);
            this.pnlReti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReti.Location = new System.Drawing.Point(0, 0);
            this.pnlReti.Name = "pnlReti";
            this.pnlReti.Size = new System.Drawing.Size(435, 698);
            this.pnlReti.TabIndex = 21;
            // 
            // btnLeggiOggetti
            // 
            this.btnLeggiOggetti.FlatAppearance.BorderSize = 0;
            this.btnLeggiOggetti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeggiOggetti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeggiOggetti.ForeColor = System.Drawing.Color.Navy;
            this.btnLeggiOggetti.Image = ((System.Drawing.Image)(resources.GetObject("btnLeggiOggetti.Image")));
            this.btnLeggiOggetti.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLeggiOggetti.Location = new System.Drawing.Point(364, 248);
            this.btnLeggiOggetti.Name = "btnLeggiOggetti";
            this.btnLeggiOggetti.Size = new System.Drawing.Size(85, 67);
            this.btnLeggiOggetti.TabIndex = 45;
            this.btnLeggiOggetti.Text = "Leggi";
            this.btnLeggiOggetti.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLeggiOggetti.UseVisualStyleBackColor = true;
            this.btnLeggiOggetti.Visible = false;
            this.btnLeggiOggetti.Click += new System.EventHandler(this.btnLeggiOggetti_Click);
            // 
            // btnCaricaOggetti
            // 
            this.btnCaricaOggetti.FlatAppearance.BorderSize = 0;
            this.btnCaricaOggetti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCaricaOggetti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCaricaOggetti.ForeColor = System.Drawing.Color.Navy;
            this.btnCaricaOggetti.Image = ((System.Drawing.Image)(resources.GetObject("btnCaricaOggetti.Image")));
            this.btnCaricaOggetti.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCaricaOggetti.Location = new System.Drawing.Point(283, 248);
            this.btnCaricaOggetti.Name = "btnCaricaOggetti";
            this.btnCaricaOggetti.Size = new System.Drawing.Size(85, 67);
            this.btnCaricaOggetti.TabIndex = 44;
            this.btnCaricaOggetti.Text = "Carica";
            this.btnCaricaOggetti.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCaricaOggetti.UseVisualStyleBackColor = true;
            this.btnCaricaOggetti.Visible = false;
            this.btnCaricaOggetti.Click += new System.EventHandler(this.btnCaricaOggetti_Click);
            // 
            // btnEliminaReti
            // 
            this.btnEliminaReti.FlatAppearance.BorderSize = 0;
            this.btnEliminaReti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEliminaReti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminaReti.ForeColor = System.Drawing.Color.Navy;
            this.btnEliminaReti.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminaReti.Image")));
            this.btnEliminaReti.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEliminaReti.Location = new System.Drawing.Point(143, 23);
            this.btnEliminaReti.Name = "btnEliminaReti";
            this.btnEliminaReti.Size = new System.Drawing.Size(130, 67);
            this.btnEliminaReti.TabIndex = 40;
            this.btnEliminaReti.Text = "Elimina reti";
            this.btnEliminaReti.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEliminaReti.UseVisualStyleBackColor = true;
            this.btnEliminaReti.Click += new System.EventHandler(this.btnEliminaReti_Click);
            // 
            // pbSalvataggioOggetti
            // 
            this.pbSalvataggioOggetti.Location = new System.Drawing.Point(3, 663);
            this.pbSalvataggioOggetti.Name = "pbSalvataggioOggetti";
            this.pbSalvataggioOggetti.Size = new System.Drawing.Size(274, 10);
            this.pbSalvataggioOggetti.TabIndex = 38;
            this.pbSalvataggioOggetti.Visible = false;
            // 
            // btnSalvaOggettiTemplate
            // 
            this.btnSalvaOggettiTemplate.Location = new System.Drawing.Point(203, 673);
            this.btnSalvaOggettiTemplate.Name = "btnSalvaOggettiTemplate";
            this.btnSalvaOggettiTemplate.Size = new System.Drawing.Size(74, 23);
            this.btnSalvaOggettiTemplate.TabIndex = 36;
            this.btnSalvaOggettiTemplate.Text = "Salva";
            this.btnSalvaOggettiTemplate.UseVisualStyleBackColor = true;
            this.btnSalvaOggettiTemplate.Visible = false;
            this.btnSalvaOggettiTemplate.Click += new System.EventHandler(this.btnSalvaOggettiTemplate_Click);
            // 
            // ugOggetti
            // 
            this.ugOggetti.DataSource = this.udOggettiTemplate;
            appearanceOggetti.BackColor = System.Drawing.Color.White;
            this.ugOggetti.DisplayLayout.Appearance = appearanceOggetti;
            colOggettiIDRiga.Header.VisiblePosition = 0;
            colOggettiIDRiga.Hidden = true;
            colOggettiIDCentrale.Header.VisiblePosition = 1;
            colOggettiIDCentrale.Hidden = true;
            colOggettiIDTemplate.Header.VisiblePosition = 2;
            colOggettiIDTemplate.Hidden = true;
            colOggettiSelected.Header.Caption = "";
            colOggettiSelected.Header.VisiblePosition = 3;
            colOggettiSelected.Width = 33;
            colOggettiOggetto.Header.VisiblePosition = 4;
            colOggettiOggetto.Width = 200;
            bandOggetti.Columns.AddRange(new object[] {
            colOggettiIDRiga,
            colOggettiIDCentrale,
            colOggettiIDTemplate,
            colOggettiSelected,
            colOggettiOggetto});
            bandOggetti.ScrollTipField = "Oggetto";
            this.ugOggetti.DisplayLayout.BandsSerializer.Add(bandOggetti);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
            this.ugOggetti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugOggetti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearanceCelleOggetti.BorderColor = System.Drawing.Color.White;
            appearanceCelleOggetti.BorderColor3DBase = System.Drawing.Color.White;
            this.ugOggetti.DisplayLayout.Override.CellAppearance = appearanceCelleOggetti;
            appearanceRigheOggetti.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearanceRigheOggetti.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugOggetti.DisplayLayout.Override.RowAppearance = appearanceRigheOggetti;
            this.ugOggetti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugOggetti.Location = new System.Drawing.Point(3, 248);
            this.ugOggetti.Name = "ugOggetti";
            this.ugOggetti.Size = new System.Drawing.Size(274, 413);
            this.ugOggetti.TabIndex = 33;
            this.ugOggetti.Visible = false;
            this.ugOggetti.AfterRowActivate += new System.EventHandler(this.ugOggetti_AfterRowActivate);
            // 
            // udOggettiTemplate
            // 
            dataColOggettiIDRiga.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            dataColOggettiIDCentrale.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            dataColOggettiIDTemplate.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            dataColOggettiSelected.DataType = typeof(bool);
            dataColOggettiSelected.DefaultValue = false;
            dataColOggettiSelected.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            dataColOggettiOggetto.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this.udOggettiTemplate.Band.Columns.AddRange(new object[] {
            dataColOggettiIDRiga,
            dataColOggettiIDCentrale,
            dataColOggettiIDTemplate,
            dataColOggettiSelected,
            dataColOggettiOggetto});
            // 
            // ulbListaReti
            // 
            this.ulbListaReti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearanceListaReti.BackColor = System.Drawing.Color.Transparent;
            this.ulbListaReti.Appearance = appearanceListaReti;
            this.ulbListaReti.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ulbListaReti.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ulbListaReti.GroupHeadersVisible = false;
            itemReti.LargeImageIndex = 1;
            itemReti.SmallImageIndex = 0;
            groupReti.Items.Add(itemReti);
            this.ulbListaReti.Groups.Add(groupReti);
            appearanceItemReti.ForeColor = System.Drawing.Color.Navy;
            appearanceItemReti.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearanceItemReti.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearanceItemReti.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ulbListaReti.ItemAppearance = appearanceItemReti;
            this.ulbListaReti.LargeImageList = this.imageList1;
            this.ulbListaReti.Location = new System.Drawing.Point(3, 116);
            this.ulbListaReti.Name = "ulbListaReti";
            this.ulbListaReti.Orientation = Infragistics.Win.UltraWinListBar.Orientation.Horizontal;
            this.ulbListaReti.ShowContextMenus = false;
            this.ulbListaReti.Size = new System.Drawing.Size(485, 103);
            this.ulbListaReti.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ulbListaReti_ItemSelected);
            // 
            // btnNuovaRete
            // 
            this.btnNuovaRete.FlatAppearance.BorderSize = 0;
            this.btnNuovaRete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuovaRete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuovaRete.ForeColor = System.Drawing.Color.Navy;
            this.btnNuovaRete.Image = ((System.Drawing.Image)(resources.GetObject("btnNuovaRete.Image")));
            this.btnNuovaRete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNuovaRete.Location = new System.Drawing.Point(12, 23);
            this.btnNuovaRete.Name = "btnNuovaRete";
            this.btnNuovaRete.Size = new System.Drawing.Size(130, 67);
            this.btnNuovaRete.TabIndex = 1;
            this.btnNuovaRete.Text = "Nuova rete";
            this.btnNuovaRete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNuovaRete.UseVisualStyleBackColor = true;
            this.btnNuovaRete.Click += new System.EventHandler(this.btnNuovaRete_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(3, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(949, 20);
            this.label2.TabIndex = 23;
            this.label2.Text = "Reti configurate";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCreaEliminaRete
            // 
            this.lblCreaEliminaRete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCreaEliminaRete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblCreaEliminaRete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreaEliminaRete.ForeColor = System.Drawing.Color.Navy;
            this.lblCreaEliminaRete.Location = new System.Drawing.Point(3, 0);
            this.lblCreaEliminaRete.Name = "lblCreaEliminaRete";
            this.lblCreaEliminaRete.Size = new System.Drawing.Size(949, 20);
            this.lblCreaEliminaRete.TabIndex = 22;
            this.lblCreaEliminaRete.Text = "Creazione nuova rete - Eliminazionereti esistenti";
            this.lblCreaEliminaRete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDettaglioRete
            // 
            this.pnlDettaglioRete.AutoScroll = true;
            this.pnlDettaglioRete.Controls.Add(this.ugbParametriConnessione);
            this.pnlDettaglioRete.Controls.Add(this.ugbParametriComunicazione);
            this.pnlDettaglioRete.Controls.Add(this.btnDelCentrali);
            this.pnlDettaglioRete.Controls.Add(this.btnAddCentrali);
            this.pnlDettaglioRete.Controls.Add(this.btnSalvaRete);
            this.pnlDettaglioRete.Controls.Add(this.btnSalvaCentrali);
            this.pnlDettaglioRete.Controls.Add(this.pictureBox1);
            this.pnlDettaglioRete.Controls.Add(this.ugCentrali);
            this.pnlDettaglioRete.Controls.Add(this.lblCentraliRete);
            this.pnlDettaglioRete.Controls.Add(this.cmbTipoConnessione);
            this.pnlDettaglioRete.Controls.Add(this.txtDescrizione);
            this.pnlDettaglioRete.Controls.Add(this.pbUnderLine);
            this.pnlDettaglioRete.Controls.Add(this.lblGTipoConnessione);
            this.pnlDettaglioRete.Controls.Add(this.lblGDescrizione);
            this.pnlDettaglioRete.Controls.Add(this.lblDescrizioneRete);
            this.pnlDettaglioRete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDettaglioRete.Location = new System.Drawing.Point(0, 0);
            this.pnlDettaglioRete.Name = "pnlDettaglioRete";
            this.pnlDettaglioRete.Size = new System.Drawing.Size(355, 698);
            this.pnlDettaglioRete.TabIndex = 3;
            // 
            // ugbParametriConnessione
            // 
            this.ugbParametriConnessione.Controls.Add(this.pnlSLanSI);
            this.ugbParametriConnessione.Controls.Add(this.pnlSLan);
            this.ugbParametriConnessione.Controls.Add(this.pnlCOM);
            this.ugbParametriConnessione.Location = new System.Drawing.Point(6, 92);
            this.ugbParametriConnessione.Name = "ugbParametriConnessione";
            this.ugbParametriConnessione.Size = new System.Drawing.Size(338, 98);
            this.ugbParametriConnessione.SupportThemes = false;
            this.ugbParametriConnessione.TabIndex = 6;
            this.ugbParametriConnessione.Text = "Parametri connessione";
            // 
            // pnlSLan
            // 
            this.pnlSLan.Controls.Add(this.nudSLanPort);
            this.pnlSLan.Controls.Add(this.btnMostraPwdSLan);
            this.pnlSLan.Controls.Add(this.mtbSLanIP);
            this.pnlSLan.Controls.Add(this.txtSLanPass);
            this.pnlSLan.Controls.Add(this.txtSLanUser);
            this.pnlSLan.Controls.Add(this.lblLanPASS);
            this.pnlSLan.Controls.Add(this.lblLanUSER);
            this.pnlSLan.Controls.Add(this.lblLanIP);
            this.pnlSLan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSLan.Location = new System.Drawing.Point(3, 16);
            this.pnlSLan.Name = "pnlSLan";
            this.pnlSLan.Size = new System.Drawing.Size(332, 79);
            this.pnlSLan.TabIndex = 1;
            // 
            // nudSLanPort
            // 
            this.nudSLanPort.BackColor = System.Drawing.Color.White;
            this.nudSLanPort.Location = new System.Drawing.Point(221, 7);
            this.nudSLanPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSLanPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSLanPort.Name = "nudSLanPort";
            this.nudSLanPort.Size = new System.Drawing.Size(47, 20);
            this.nudSLanPort.TabIndex = 2;
            this.nudSLanPort.Value = new decimal(new int[] {
            5004,
            0,
            0,
            0});
            // 
            // btnMostraPwdSLan
            // 
            this.btnMostraPwdSLan.Location = new System.Drawing.Point(221, 47);
            this.btnMostraPwdSLan.Name = "btnMostraPwdSLan";
            this.btnMostraPwdSLan.Size = new System.Drawing.Size(56, 23);
            this.btnMostraPwdSLan.TabIndex = 5;
            this.btnMostraPwdSLan.Text = "Mostra";
            this.btnMostraPwdSLan.UseVisualStyleBackColor = true;
            this.btnMostraPwdSLan.Click += new System.EventHandler(this.btnMostraPwdSLan_Click);
            // 
            // mtbSLanIP
            // 
            this.mtbSLanIP.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.mtbSLanIP.Location = new System.Drawing.Point(117, 6);
            this.mtbSLanIP.MaxValue = resources.GetObject("mtbSLanIP.MaxValue");
            this.mtbSLanIP.MinValue = resources.GetObject("mtbSLanIP.MinValue");
            this.mtbSLanIP.Name = "mtbSLanIP";
            this.mtbSLanIP.PromptChar = ' ';
            this.mtbSLanIP.Size = new System.Drawing.Size(98, 20);
            this.mtbSLanIP.TabIndex = 1;
            // 
            // txtSLanPass
            // 
            this.txtSLanPass.Location = new System.Drawing.Point(117, 50);
            this.txtSLanPass.Name = "txtSLanPass";
            this.txtSLanPass.PasswordChar = '*';
            this.txtSLanPass.Size = new System.Drawing.Size(98, 20);
            this.txtSLanPass.TabIndex = 4;
            // 
            // txtSLanUser
            // 
            this.txtSLanUser.Location = new System.Drawing.Point(117, 28);
            this.txtSLanUser.Name = "txtSLanUser";
            this.txtSLanUser.Size = new System.Drawing.Size(98, 20);
            this.txtSLanUser.TabIndex = 3;
            // 
            // lblLanPASS
            // 
            this.lblLanPASS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanPASS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblLanPASS.Location = new System.Drawing.Point(3, 49);
            this.lblLanPASS.Name = "lblLanPASS";
            this.lblLanPASS.Size = new System.Drawing.Size(180, 22);
            this.lblLanPASS.TabIndex = 30;
            this.lblLanPASS.Text = "Password";
            this.lblLanPASS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLanUSER
            // 
            this.lblLanUSER.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanUSER.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblLanUSER.Location = new System.Drawing.Point(3, 27);
            this.lblLanUSER.Name = "lblLanUSER";
            this.lblLanUSER.Size = new System.Drawing.Size(183, 22);
            this.lblLanUSER.TabIndex = 29;
            this.lblLanUSER.Text = "User name";
            this.lblLanUSER.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLanIP
            // 
            this.lblLanIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanIP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblLanIP.Location = new System.Drawing.Point(3, 5);
            this.lblLanIP.Name = "lblLanIP";
            this.lblLanIP.Size = new System.Drawing.Size(180, 22);
            this.lblLanIP.TabIndex = 27;
            this.lblLanIP.Text = "Indirizzo IP";
            this.lblLanIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCOM
            // 
            this.pnlCOM.Controls.Add(this.ucbCOM);
            this.pnlCOM.Controls.Add(this.lblCOM);
            this.pnlCOM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCOM.Location = new System.Drawing.Point(3, 16);
            this.pnlCOM.Name = "pnlCOM";
            this.pnlCOM.Size = new System.Drawing.Size(332, 79);
            this.pnlCOM.TabIndex = 3;
            // 
            // ucbCOM
            // 
            this.ucbCOM.AutoSize = true;
            this.ucbCOM.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ucbCOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucbCOM.Location = new System.Drawing.Point(117, 6);
            this.ucbCOM.Name = "ucbCOM";
            this.ucbCOM.Size = new System.Drawing.Size(95, 21);
            this.ucbCOM.TabIndex = 1;
            // 
            // lblCOM
            // 
            this.lblCOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblCOM.Location = new System.Drawing.Point(2, 4);
            this.lblCOM.Name = "lblCOM";
            this.lblCOM.Size = new System.Drawing.Size(210, 22);
            this.lblCOM.TabIndex = 27;
            this.lblCOM.Text = "Porta seriale";
            this.lblCOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSLanSI
            // 
            this.pnlSLanSI.Controls.Add(this.btnMostraCryptPwdSLanSI);
            this.pnlSLanSI.Controls.Add(this.txtSLanCryptPass_SI);
            this.pnlSLanSI.Controls.Add(this.nudSLanPort_SI);
            this.pnlSLanSI.Controls.Add(this.btnMostraPwdSLanSI);
            this.pnlSLanSI.Controls.Add(this.chkCrypt_SI);
            this.pnlSLanSI.Controls.Add(this.mtbSLanIP_SI);
            this.pnlSLanSI.Controls.Add(this.txtSLanPass_SI);
            this.pnlSLanSI.Controls.Add(this.lblLanPASS_SI);
            this.pnlSLanSI.Controls.Add(this.lblLanIP_SI);
            this.pnlSLanSI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSLanSI.Location = new System.Drawing.Point(3, 16);
            this.pnlSLanSI.Name = "pnlSLanSI";
            this.pnlSLanSI.Size = new System.Drawing.Size(332, 79);
            this.pnlSLanSI.TabIndex = 3;
            // 
            // btnMostraCryptPwdSLanSI
            // 
            this.btnMostraCryptPwdSLanSI.Location = new System.Drawing.Point(221, 52);
            this.btnMostraCryptPwdSLanSI.Name = "btnMostraCryptPwdSLanSI";
            this.btnMostraCryptPwdSLanSI.Size = new System.Drawing.Size(56, 23);
            this.btnMostraCryptPwdSLanSI.TabIndex = 7;
            this.btnMostraCryptPwdSLanSI.Text = "Mostra";
            this.btnMostraCryptPwdSLanSI.UseVisualStyleBackColor = true;
            this.btnMostraCryptPwdSLanSI.Click += new System.EventHandler(this.btnMostraCryptPwdSLanSI_Click);
            // 
            // nudSLanPort_SI
            // 
            this.nudSLanPort_SI.BackColor = System.Drawing.Color.White;
            this.nudSLanPort_SI.Location = new System.Drawing.Point(221, 7);
            this.nudSLanPort_SI.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSLanPort_SI.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSLanPort_SI.Name = "nudSLanPort_SI";
            this.nudSLanPort_SI.Size = new System.Drawing.Size(47, 20);
            this.nudSLanPort_SI.TabIndex = 2;
            this.nudSLanPort_SI.Value = new decimal(new int[] {
            5004,
            0,
            0,
            0});
            // 
            // btnMostraPwdSLanSI
            // 
            this.btnMostraPwdSLanSI.Location = new System.Drawing.Point(221, 28);
            this.btnMostraPwdSLanSI.Name = "btnMostraPwdSLanSI";
            this.btnMostraPwdSLanSI.Size = new System.Drawing.Size(56, 23);
            this.btnMostraPwdSLanSI.TabIndex = 4;
            this.btnMostraPwdSLanSI.Text = "Mostra";
            this.btnMostraPwdSLanSI.UseVisualStyleBackColor = true;
            this.btnMostraPwdSLanSI.Click += new System.EventHandler(this.btnMostraPwdSLanSI_Click);
            // 
            // chkCrypt_SI
            // 
            this.chkCrypt_SI.AllowDrop = true;
            this.chkCrypt_SI.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCrypt_SI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.chkCrypt_SI.Location = new System.Drawing.Point(3, 55);
            this.chkCrypt_SI.Name = "chkCrypt_SI";
            this.chkCrypt_SI.Size = new System.Drawing.Size(128, 17);
            this.chkCrypt_SI.TabIndex = 5;
            this.chkCrypt_SI.Text = "Criptazione dati";
            this.chkCrypt_SI.UseVisualStyleBackColor = true;
            this.chkCrypt_SI.CheckedChanged += new System.EventHandler(this.chkCrypt_SI_CheckedChanged);
            // 
            // mtbSLanIP_SI
            // 
            this.mtbSLanIP_SI.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.mtbSLanIP_SI.Location = new System.Drawing.Point(117, 7);
            this.mtbSLanIP_SI.MaxValue = resources.GetObject("mtbSLanIP_SI.MaxValue");
            this.mtbSLanIP_SI.MinValue = resources.GetObject("mtbSLanIP_SI.MinValue");
            this.mtbSLanIP_SI.Name = "mtbSLanIP_SI";
            this.mtbSLanIP_SI.PromptChar = ' ';
            this.mtbSLanIP_SI.Size = new System.Drawing.Size(98, 20);
            this.mtbSLanIP_SI.TabIndex = 1;
            // 
            // txtSLanPass_SI
            // 
            this.txtSLanPass_SI.Location = new System.Drawing.Point(117, 30);
            this.txtSLanPass_SI.Name = "txtSLanPass_SI";
            this.txtSLanPass_SI.PasswordChar = '*';
            this.txtSLanPass_SI.Size = new System.Drawing.Size(98, 20);
            this.txtSLanPass_SI.TabIndex = 3;
            // 
            // lblLanPASS_SI
            // 
            this.lblLanPASS_SI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanPASS_SI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblLanPASS_SI.Location = new System.Drawing.Point(3, 28);
            this.lblLanPASS_SI.Name = "lblLanPASS_SI";
            this.lblLanPASS_SI.Size = new System.Drawing.Size(209, 22);
            this.lblLanPASS_SI.TabIndex = 30;
            this.lblLanPASS_SI.Text = "Password";
            this.lblLanPASS_SI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLanIP_SI
            // 
            this.lblLanIP_SI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanIP_SI.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblLanIP_SI.Location = new System.Drawing.Point(3, 5);
            this.lblLanIP_SI.Name = "lblLanIP_SI";
            this.lblLanIP_SI.Size = new System.Drawing.Size(212, 22);
            this.lblLanIP_SI.TabIndex = 27;
            this.lblLanIP_SI.Text = "Indirizzo IP";
            this.lblLanIP_SI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ugbParametriComunicazione
            // 
            this.ugbParametriComunicazione.Controls.Add(this.nudRitConnessione);
            this.ugbParametriComunicazione.Controls.Add(this.nudRitTentativo);
            this.ugbParametriComunicazione.Controls.Add(this.nudNTentativi);
            this.ugbParametriComunicazione.Controls.Add(this.lblRitConnessione);
            this.ugbParametriComunicazione.Controls.Add(this.lblRitTentativo);
            this.ugbParametriComunicazione.Controls.Add(this.lblNTentativi);
            this.ugbParametriComunicazione.Location = new System.Drawing.Point(6, 193);
            this.ugbParametriComunicazione.Name = "ugbParametriComunicazione";
            this.ugbParametriComunicazione.Size = new System.Drawing.Size(338, 65);
            this.ugbParametriComunicazione.SupportThemes = false;
            this.ugbParametriComunicazione.TabIndex = 35;
            this.ugbParametriComunicazione.Text = "_Parametri comunicazione";
            // 
            // nudRitConnessione
            // 
            this.nudRitConnessione.Location = new System.Drawing.Point(282, 19);
            this.nudRitConnessione.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.nudRitConnessione.Name = "nudRitConnessione";
            this.nudRitConnessione.Size = new System.Drawing.Size(50, 20);
            this.nudRitConnessione.TabIndex = 33;
            // 
            // nudRitTentativo
            // 
            this.nudRitTentativo.Location = new System.Drawing.Point(144, 41);
            this.nudRitTentativo.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.nudRitTentativo.Name = "nudRitTentativo";
            this.nudRitTentativo.Size = new System.Drawing.Size(50, 20);
            this.nudRitTentativo.TabIndex = 32;
            // 
            // nudNTentativi
            // 
            this.nudNTentativi.Location = new System.Drawing.Point(144, 19);
            this.nudNTentativi.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudNTentativi.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNTentativi.Name = "nudNTentativi";
            this.nudNTentativi.Size = new System.Drawing.Size(50, 20);
            this.nudNTentativi.TabIndex = 31;
            this.nudNTentativi.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRitConnessione
            // 
            this.lblRitConnessione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRitConnessione.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblRitConnessione.Location = new System.Drawing.Point(200, 16);
            this.lblRitConnessione.Name = "lblRitConnessione";
            this.lblRitConnessione.Size = new System.Drawing.Size(80, 30);
            this.lblRitConnessione.TabIndex = 30;
            this.lblRitConnessione.Text = "_Ritardo per comunicazione";
            this.lblRitConnessione.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRitTentativo
            // 
            this.lblRitTentativo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRitTentativo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblRitTentativo.Location = new System.Drawing.Point(6, 38);
            this.lblRitTentativo.Name = "lblRitTentativo";
            this.lblRitTentativo.Size = new System.Drawing.Size(139, 22);
            this.lblRitTentativo.TabIndex = 29;
            this.lblRitTentativo.Text = "_Ritardo per tentativo";
            this.lblRitTentativo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNTentativi
            // 
            this.lblNTentativi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNTentativi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblNTentativi.Location = new System.Drawing.Point(6, 16);
            this.lblNTentativi.Name = "lblNTentativi";
            this.lblNTentativi.Size = new System.Drawing.Size(139, 22);
            this.lblNTentativi.TabIndex = 28;
            this.lblNTentativi.Text = "_Numero tentativi";
            this.lblNTentativi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDelCentrali
            // 
            this.btnDelCentrali.Location = new System.Drawing.Point(150, 431);
            this.btnDelCentrali.Name = "btnDelCentrali";
            this.btnDelCentrali.Size = new System.Drawing.Size(74, 23);
            this.btnDelCentrali.TabIndex = 34;
            this.btnDelCentrali.Text = "Rimuovi";
            this.btnDelCentrali.UseVisualStyleBackColor = true;
            this.btnDelCentrali.Click += new System.EventHandler(this.btnDelCentrali_Click);
            // 
            // btnAddCentrali
            // 
            this.btnAddCentrali.Location = new System.Drawing.Point(70, 431);
            this.btnAddCentrali.Name = "btnAddCentrali";
            this.btnAddCentrali.Size = new System.Drawing.Size(74, 23);
            this.btnAddCentrali.TabIndex = 33;
            this.btnAddCentrali.Text = "Aggiungi";
            this.btnAddCentrali.UseVisualStyleBackColor = true;
            this.btnAddCentrali.Click += new System.EventHandler(this.btnAddCentrali_Click);
            // 
            // btnSalvaRete
            // 
            this.btnSalvaRete.Location = new System.Drawing.Point(230, 259);
            this.btnSalvaRete.Name = "btnSalvaRete";
            this.btnSalvaRete.Size = new System.Drawing.Size(74, 23);
            this.btnSalvaRete.TabIndex = 7;
            this.btnSalvaRete.Text = "Salva";
            this.btnSalvaRete.UseVisualStyleBackColor = true;
            this.btnSalvaRete.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSalvaCentrali
            // 
            this.btnSalvaCentrali.Location = new System.Drawing.Point(230, 431);
            this.btnSalvaCentrali.Name = "btnSalvaCentrali";
            this.btnSalvaCentrali.Size = new System.Drawing.Size(74, 23);
            this.btnSalvaCentrali.TabIndex = 32;
            this.btnSalvaCentrali.Text = "Salva";
            this.btnSalvaCentrali.UseVisualStyleBackColor = true;
            this.btnSalvaCentrali.Click += new System.EventHandler(this.btnSalvaCentrali_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 292);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(355, 2);
            this.pictureBox1.TabIndex = 31;
            this.pictureBox1.TabStop = false;
            // 
            // ugCentrali
            // 
            this.ugCentrali.DataSource = this.udCentrali;
            appearanceCentrali.BackColor = System.Drawing.Color.White;
            this.ugCentrali.DisplayLayout.Appearance = appearanceCentrali;
            colCentraliIDCentrale.Header.VisiblePosition = 0;
            colCentraliIDCentrale.Hidden = true;
            colCentraliDescrizione.Header.VisiblePosition = 1;
            colCentraliDescrizione.Width = 86;
            colCentraliIndirizzo.Header.VisiblePosition = 2;
            colCentraliIndirizzo.Width = 29;
            colCentraliPin.Header.VisiblePosition = 3;
            colCentraliPin.Width = 57;
            colCentraliTipo.Header.VisiblePosition = 4;
            colCentraliTipo.Hidden = true;
            colCentraliTipo.Width = 69;
            colCentraliPinRichiesto.Header.VisiblePosition = 5;
            colCentraliPinRichiesto.Width = 98;
            bandCentrali.Columns.AddRange(new object[] {
            colCentraliIDCentrale,
            colCentraliDescrizione,
            colCentraliIndirizzo,
            colCentraliPin,
            colCentraliTipo,
            colCentraliPinRichiesto});
            this.ugCentrali.DisplayLayout.BandsSerializer.Add(bandCentrali);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion9);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion10);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion11);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion12);
            this.ugCentrali.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugCentrali.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearanceCelleCentrali.BorderColor = System.Drawing.Color.White;
            appearanceCelleCentrali.BorderColor3DBase = System.Drawing.Color.White;
            this.ugCentrali.DisplayLayout.Override.CellAppearance = appearanceCelleCentrali;
            appearanceRigheCentrali.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearanceRigheCentrali.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugCentrali.DisplayLayout.Override.RowAppearance = appearanceRigheCentrali;
            this.ugCentrali.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugCentrali.Location = new System.Drawing.Point(0, 303);
            this.ugCentrali.Name = "ugCentrali";
            this.ugCentrali.Size = new System.Drawing.Size(304, 122);
            this.ugCentrali.TabIndex = 30;
            this.ugCentrali.AfterRowActivate += new System.EventHandler(this.ugCentrali_AfterRowActivate);
            // 
            // udCentrali
            // 
            dataColCentraliIDCentrale.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            dataColCentraliDescrizione.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            dataColCentraliIndirizzo.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            dataColCentraliPin.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            dataColCentraliTipo.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            dataColCentraliPinRichiesto.DataType = typeof(bool);
            dataColCentraliPinRichiesto.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this.udCentrali.Band.Columns.AddRange(new object[] {
            dataColCentraliIDCentrale,
            dataColCentraliDescrizione,
            dataColCentraliIndirizzo,
            dataColCentraliPin,
            dataColCentraliTipo,
            dataColCentraliPinRichiesto});
            // 
            // lblCentraliRete
            // 
            this.lblCentraliRete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCentraliRete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblCentraliRete.Location = new System.Drawing.Point(2, 261);
            this.lblCentraliRete.Name = "lblCentraliRete";
            this.lblCentraliRete.Size = new System.Drawing.Size(351, 29);
            this.lblCentraliRete.TabIndex = 28;
            this.lblCentraliRete.Text = "Centrali";
            this.lblCentraliRete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTipoConnessione
            // 
            this.cmbTipoConnessione.AutoSize = true;
            this.cmbTipoConnessione.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbTipoConnessione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoConnessione.Location = new System.Drawing.Point(77, 70);
            this.cmbTipoConnessione.Name = "cmbTipoConnessione";
            this.cmbTipoConnessione.Size = new System.Drawing.Size(195, 21);
            this.cmbTipoConnessione.TabIndex = 5;
            this.cmbTipoConnessione.ValueChanged += new System.EventHandler(this.cmbTipoConnessione_ValueChanged);
            // 
            // txtDescrizione
            // 
            this.txtDescrizione.Location = new System.Drawing.Point(77, 44);
            this.txtDescrizione.Name = "txtDescrizione";
            this.txtDescrizione.Size = new System.Drawing.Size(195, 20);
            this.txtDescrizione.TabIndex = 4;
            this.txtDescrizione.TextChanged += new System.EventHandler(this.txtDescrizione_TextChanged);
            // 
            // pbUnderLine
            // 
            this.pbUnderLine.Image = ((System.Drawing.Image)(resources.GetObject("pbUnderLine.Image")));
            this.pbUnderLine.Location = new System.Drawing.Point(0, 32);
            this.pbUnderLine.Name = "pbUnderLine";
            this.pbUnderLine.Size = new System.Drawing.Size(355, 2);
            this.pbUnderLine.TabIndex = 27;
            this.pbUnderLine.TabStop = false;
            // 
            // lblGTipoConnessione
            // 
            this.lblGTipoConnessione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGTipoConnessione.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblGTipoConnessione.Location = new System.Drawing.Point(3, 66);
            this.lblGTipoConnessione.Name = "lblGTipoConnessione";
            this.lblGTipoConnessione.Size = new System.Drawing.Size(89, 29);
            this.lblGTipoConnessione.TabIndex = 26;
            this.lblGTipoConnessione.Text = "Connessione";
            this.lblGTipoConnessione.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGDescrizione
            // 
            this.lblGDescrizione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGDescrizione.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblGDescrizione.Location = new System.Drawing.Point(3, 37);
            this.lblGDescrizione.Name = "lblGDescrizione";
            this.lblGDescrizione.Size = new System.Drawing.Size(89, 29);
            this.lblGDescrizione.TabIndex = 25;
            this.lblGDescrizione.Text = "Descrizione";
            this.lblGDescrizione.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGDescrizione.Click += new System.EventHandler(this.lblGDescrizione_Click);
            // 
            // lblDescrizioneRete
            // 
            this.lblDescrizioneRete.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescrizioneRete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescrizioneRete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblDescrizioneRete.Location = new System.Drawing.Point(0, 0);
            this.lblDescrizioneRete.Name = "lblDescrizioneRete";
            this.lblDescrizioneRete.Size = new System.Drawing.Size(355, 29);
            this.lblDescrizioneRete.TabIndex = 24;
            this.lblDescrizioneRete.Text = "Rete di Prova Smart Living 10-50";
            this.lblDescrizioneRete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConfigurazioneReti
            // 
            this.lblConfigurazioneReti.BackColor = System.Drawing.Color.Transparent;
            this.lblConfigurazioneReti.Font = new System.Drawing.Font("Cambria", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurazioneReti.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
            this.lblConfigurazioneReti.Location = new System.Drawing.Point(6, 36);
            this.lblConfigurazioneReti.Name = "lblConfigurazioneReti";
            this.lblConfigurazioneReti.Size = new System.Drawing.Size(446, 35);
            this.lblConfigurazioneReti.TabIndex = 45;
            this.lblConfigurazioneReti.Text = "Configurazione reti SmartLook";
            this.lblConfigurazioneReti.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "File driver|*.exe|All files|*.*";
            // 
            // frmConfReti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(794, 772);
            this.ControlBox = false;
            this.Controls.Add(this.lblConfigurazioneReti);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmConfReti";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmConfReti_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlReti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugOggetti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOggettiTemplate)).EndInit();
            this.pnlDettaglioRete.ResumeLayout(false);
            this.pnlDettaglioRete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbParametriConnessione)).EndInit();
            this.ugbParametriConnessione.ResumeLayout(false);
            this.pnlSLan.ResumeLayout(false);
            this.pnlSLan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort)).EndInit();
            this.pnlCOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucbCOM)).EndInit();
            this.pnlSLanSI.ResumeLayout(false);
            this.pnlSLanSI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort_SI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbParametriComunicazione)).EndInit();
            this.ugbParametriComunicazione.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRitConnessione)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRitTentativo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNTentativi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugCentrali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCentrali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoConnessione)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUnderLine)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    } // end class frmConfReti
} // end namespace SmartLookConfig
