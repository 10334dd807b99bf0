/*
 * A three-page wizard that creates a new network and its main central. The constructor keeps the
 * shared globaldatatype, and Load translates the texts, fills the combos and the serial port list,
 * then shows page 1. btnNext and btnPrev move CurrentPage and Wizard_Page swaps the three panels,
 * rebuilding the connection type list each time page 3 is entered; choosing a network type on page
 * 2 reloads the central types, and choosing a connection type on page 3 shows the matching input
 * panel. btnFine_Click checks the inputs, turns them into strings through the Codifica helpers,
 * and saves a network record followed by a central record that points to it.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;
using System.Net.Sockets;
using System.Security.Cryptography;

#endregion

// DIRETTIVE SMARTLOOK

namespace SmartLookConfig
{
    public partial class frmInserisciRete : Form
    {
        #region "Variabili GLOBALI"

        // Variabile Modulo Globali
        private globaldatatype _DatiGlobali;

        // Pagina corrente del wizard
        private byte CurrentPage = 1;

        #endregion

        /// <summary>
        /// Takes the shared globals that CaricaLingua, CaricaCombo and btnFine_Click read, so
        /// DatiGlobali must be usable before the form loads.
        /// </summary>
        public frmInserisciRete(globaldatatype DatiGlobali)
        {
            InitializeComponent();

            // Assegnamento della variabile PASSATA per testo!
            _DatiGlobali = DatiGlobali;
        }

        // Funzione per il riempimento della pagina in base alla lingua scelta
        public void CaricaLingua()
        {
            //  '-- Ld 20013 frmInserisciRete --- Titolo Wizard INSERIMENTO NUOVA RETE --
            Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 100, true);

            // Every text comes from section 20013 of the global string table, looked up by its own
            // code from 100 to 120; the button and page 1 texts use 101 to 107.
            btnPrev.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 101, true);
            btnNext.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 102, true);
            btnFine.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 103, true);
            btnAnnulla.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 104, true);
            lblMsg_1_1.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 105, true);
            lblMsg_1_2.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 106, true);
            lblMsg_1_3.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 107, true);

            // Codes 108 to 112 cover the labels on page 2, the network type and description page.
            lblMsg_2_1.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 108, true);
            lblMsg_2_2.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 109, true);
            lblMsg_2_3.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 110, true);
            lblMsg_2_4.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 111, true);
            lblMsg_2_5.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 112, true);

            // Codes 113 to 120 cover page 3. 115 and 117 are used twice, so the IP and password
            // labels read the same on the plain LAN panel and the SI panel.
            label2.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 113, true);
            lblGTipoConnessione.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 114, true);
            lblCOM.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 119, true);
            lblLanIP.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 115, true);
            lblLanUSER.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 116, true);
            lblLanPASS.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 117, true);
            lblLanIP_SI.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 115, true);
            lblLanPASS_SI.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 117, true);
            chkCrypt_SI.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 118, true);
            label1.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 120, true);

        }

        /// <summary>
        /// The order matters: the texts must be loaded first, because the CONNE combo items are
        /// themselves looked up in the string table.
        /// </summary>
        private void frmInserisciRete_Load(object sender, EventArgs e)
        {
            // Lingua
            CaricaLingua();

            // caricamento combo
            CaricaCombo("CONNE", ref cmbTipoConnessione, 1, (Convert.ToInt32(cmbTipoRete.Value)));
            // cmbTipoRete is still empty at the moment of the call above, so its Value converts to
            // 0 and the CONNE list gets only its first two items. Here the network type is
            // selected as 1; the ValueChanged handler fired by that change fills the central
            // types.
            CaricaCombo("RETE", ref cmbTipoRete, 1, 0);

            // Se la connessione è di tipo COM si devono caricare le porte seriali
            CaricaPorteSeriali();

            // Wizard si carica la prima pagina
            Wizard_Page();
        }


        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds every port name that SerialPort.GetPortNames reports to ucbCOM. When none are found
        /// the list stays empty, and the COM check in VerificaTipoConnessione then fails.
        /// </summary>
        private void CaricaPorteSeriali()
        {

            // CONTROLLO DEL SISTEMA PER LA PRESENZA DI PORTE SERIALI e le carica
            int totalePorte;
            totalePorte = 0;
            string[] ports = SerialPort.GetPortNames();

            foreach (string port in ports)
            {
                // The port name is both value and text ("COM3", "/dev/ttyS0").
                ucbCOM.Items.Add(port, port);
            }

        }

        /// <summary>
        /// mode picks which list to build. For CONNE, sel is the item to select and Par is the
        /// network type; for RETE, sel is the type to select; for CENTRALI, sel is the network type
        /// whose centrals are loaded. cmb is rebuilt from scratch each time.
        /// </summary>
        private void CaricaCombo(string mode, ref Infragistics.Win.UltraWinEditors.UltraComboEditor cmb, int sel, int Par)
        {
            switch (mode)
            {
                // Items 0 and 1 always come first. The network type then sets the rest and the
                // default port on both LAN panels. Type 1 adds item 2 and uses 5002. Type 2 adds
                // items 2 and 3 and uses 5004. Type 3 rebuilds the list as items 0 and 2, uses
                // 5005 and forces the selection to 2. Any other type keeps only 0 and 1.
                case "CONNE":
                    #region "Combo connessioni"

                    cmb.Items.Clear();
                    cmb.Items.Add(0, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 121, true));
                    cmb.Items.Add(1, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 122, true));
                    switch (Par)
                    {
                        case 1:
                            cmb.Items.Add(2, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 123, true));
                            nudSLanPort.Value = 5002;
                            nudSLanPort_SI.Value = 5002;
                            break;
                        case 2:
                            cmb.Items.Add(2, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 123, true));
                            cmb.Items.Add(3, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 124, true));
                            nudSLanPort.Value = 5004;
                            nudSLanPort_SI.Value = 5004;
                            break;
                        case 3:
                            cmb.Items.Clear();
                            cmb.Items.Add(0, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 121, true));
                            cmb.Items.Add(2, StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 123, true));
                            nudSLanPort.Value = 5005;
                            nudSLanPort_SI.Value = 5005;
                            sel = 2;
                            break;
                        default:
                            break;
                    }
                    // Setting the value raises cmbTipoConnessione_ValueChanged, which shows the
                    // panel for this connection. Because page 3 calls this method on every visit,
                    // any port the user typed is put back to the type default.
                    cmb.Value = sel;

                    #endregion
                    break;

                case "RETE":
                    #region "Tipo Rete"

                    cmb.Items.Clear();

                    // Each row of the first table gives an IDTipoRete as the item value and a
                    // Descrizione as the text shown.
                    ClassAnagraficaTipoReti TipoReteAnagrafica = new ClassAnagraficaTipoReti();
                    TipoReteAnagrafica.Carica(0, _DatiGlobali.indice_lingua);
                    // Riempimento compo combo
                    for (int i = 0; i < TipoReteAnagrafica.AnagraficaTipoReti.Tables[0].Rows.Count; i++)
                    {
                        cmb.Items.Add(Convert.ToInt32(TipoReteAnagrafica.AnagraficaTipoReti.Tables[0].Rows[i]["IDTipoRete"]), Convert.ToString(TipoReteAnagrafica.AnagraficaTipoReti.Tables[0].Rows[i]["Descrizione"]));
                    }
                    cmb.Value = sel;

                    #endregion
                    break;
                case "CENTRALI":
                    #region "Tipo Centrale (30/07/2010)"

                    cmb.Items.Clear();

                    // Only the central types that belong to network type sel are loaded, and the
                    // first one is selected.
                    ClassAnagraficatipoCentrali TipoCentraleAnagrafica = new ClassAnagraficatipoCentrali();
                    TipoCentraleAnagrafica.CaricaPerTipoRete(sel, _DatiGlobali.indice_lingua);
                    // Riempimento compo combo
                    for (int i = 0; i < TipoCentraleAnagrafica.AnagraficatipoCentrali.Tables[0].Rows.Count; i++)
                    {
                        cmb.Items.Add(Convert.ToInt32(TipoCentraleAnagrafica.AnagraficatipoCentrali.Tables[0].Rows[i]["IDTipoCentrale"]), Convert.ToString(TipoCentraleAnagrafica.AnagraficatipoCentrali.Tables[0].Rows[i]["Descrizione"]));
                    }
                    cmb.SelectedIndex = 0;

                    #endregion
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Shows only the panel for CurrentPage and sets the buttons for it. Back is disabled on
        /// page 1, and Next is disabled on page 3, which keeps CurrentPage between 1 and 3. Any
        /// other value changes nothing.
        /// </summary>
        private void Wizard_Page()
        {
            switch (CurrentPage)
            {
                case 1:
                    panel1.Visible = true;
                    panel2.Visible = false;
                    panel3.Visible = false;

                    btnPrev.Enabled = false;
                    btnNext.Enabled = true;
                    btnAnnulla.Enabled = true;
                    btnFine.Visible = false;

                    break;
                case 2:
                    panel1.Visible = false;
                    panel2.Visible = true;
                    panel3.Visible = false;

                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                    btnAnnulla.Enabled = true;
                    btnFine.Visible = false;
                    
                    break;
                case 3:
                    // The list is rebuilt here, not once at load, so that it follows the network
                    // type chosen on page 2.
                    CaricaCombo("CONNE", ref cmbTipoConnessione, 1, (Convert.ToInt32(cmbTipoRete.Value)));
                    
                    panel1.Visible = false;
                    panel2.Visible = false;
                    panel3.Visible = true;

                    btnPrev.Enabled = true;
                    // On the last page Cancel is disabled and btnFine is shown; btnFine sits in
                    // the same spot as btnAnnulla.
                    btnNext.Enabled = false;
                    btnAnnulla.Enabled = false;
                    btnFine.Visible = true;
                    
                    break;
                default:
                    break;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // There is no bounds check here; the button enabling in Wizard_Page keeps the page in
            // range.
            CurrentPage = (byte)(CurrentPage + 1);
            Wizard_Page();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            CurrentPage = (byte)(CurrentPage - 1);
            Wizard_Page();
        }


        /// <summary>
        /// Returns true only when the fields for the selected connection are filled in. COM needs a
        /// serial port name, and each LAN variant needs an IP whose trimmed text is more than just
        /// the three dots of the mask. Connection 0 and any unknown value return false.
        /// </summary>
        private Boolean VerificaTipoConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1:
                    // Tipo CONNESSIONE
                    if (ucbCOM.Text.Trim() == "")
                        return false;
                    break;
                case 2:
                    // Tipo CONNESSIONE
                    if (mtbSLanIP.Text.Trim() == "...")
                        return false;
                    break;
                case 3:
                    // centrale SI
                    if (mtbSLanIP_SI.Text.Trim() == "...")
                        return false;
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the stored connection string, whose leading number is one less than the combo
        /// value. COM3 gives "0-COM3". A LAN address on port 5004 gives "1-" plus the IP text plus
        /// ":5004", and the SI panel gives the same shape with the prefix "2-".
        /// </summary>
        private string CodificaTipoConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1:
                    // Tipo CONNESSIONE
                    return "0-" + ucbCOM.Text;
                case 2:
                    // Tipo CONNESSIONE
                    return "1-" + mtbSLanIP.Text +  ":" + nudSLanPort.Value.ToString();  
                case 3:
                    // centrale SI
                    return "2-" + mtbSLanIP_SI.Text + ":" + nudSLanPort_SI.Value.ToString(); 
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only the plain LAN connection (value 2) has a user name; every other case stores an
        /// empty string.
        /// </summary>
        private string CodificaUserNameConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1:
                    // TIpo CONNESSIONE
                    return "";
                case 2:
                    // TIpo CONNESSIONE
                    return txtSLanUser.Text;
                case 3:
                    // centrale SI
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The password comes from whichever LAN panel is active; COM and unknown values store an
        /// empty string.
        /// </summary>
        private string CodificaPasswordConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1:
                    // TIpo CONNESSIONE
                    return "";
                case 2:
                    // TIpo CONNESSIONE
                    return txtSLanPass.Text;
                case 3:
                    // centrale SI
                    return txtSLanPass_SI.Text;
                default:
                    return "";
            }
        }
        
        /// <summary>
        /// Becomes Par0, which is only meaningful for connection 3. It holds "1" when data
        /// encryption is ticked and "0" otherwise, and is empty for every other connection.
        /// </summary>
        private string CodificaCryptConnessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1:
                    // TIpo CONNESSIONE
                    return "";
                case 2:
                    // TIpo CONNESSIONE
                    return "";
                case 3:
                    // centrale SI
                    if (chkCrypt_SI.Checked)
                        return "1";
                    else
                        return "0";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Becomes Par1, which holds the encryption password typed on the SI panel for connection 3
        /// and is empty otherwise.
        /// </summary>
        private string CodificaPar1Connessione()
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 1:
                    // TIpo CONNESSIONE
                    return "";
                case 2:
                    // TIpo CONNESSIONE
                    return "";
                case 3:
                    // centrale SI
                    return txtSLanCryptPass_SI.Text;// crypt password
                default:
                    return "";
            }
        }

        private void btnFine_Click(object sender, EventArgs e)
        {
            try
            {

                // When the connection is 0, or the check below fails, nothing is saved and no
                // message is shown; the form stays on page 3.
                if (Convert.ToInt32(cmbTipoConnessione.Value) != 0)
                {

                    if (VerificaTipoConnessione())
                    {
                        ClassAnagraficaReti objClassAnagraficaReti = new ClassAnagraficaReti();
                        ClassAnagraficaReti.UDT_AnagraficaReti AnaReti;
                        AnaReti = new ClassAnagraficaReti.UDT_AnagraficaReti();
                        MyModule objClassAnagraficaSMS = new MyModule();

                        AnaReti.Descrizione = txtDescrizioneRete.Text;
                        AnaReti.TipoConnessione = CodificaTipoConnessione();
                        // The driver path follows the network type: 1, 2 and 3 each map to their
                        // own executable, and any other type leaves PathDriver unset.
                        switch (Convert.ToInt32(cmbTipoRete.Value))
                        {
                            case 1:
                                AnaReti.PathDriver = @"\Drivers\Driver_TalmenexSmartLoop.exe";
                                break;
                            case 2:
                                AnaReti.PathDriver = @"\Drivers\Driver_TalmenexSmartLiving.exe";
                                break;
                            case 3:
                                AnaReti.PathDriver = @"\Drivers\LorvaRa.exe";
                                break;
                            default:
                                break;
                        }
                        // Each new network takes the next free offset. For example, if the largest
                        // OffsetPortIPC already stored in Reti is 4, this network gets 5.
                        AnaReti.OffsetPortPC = objClassAnagraficaSMS.GetMaxID("Reti", "OffsetPortIPC") + 1;
                        AnaReti.UserName = CodificaUserNameConnessione();
                        AnaReti.Password = CodificaPasswordConnessione();
                        AnaReti.Tipo = Convert.ToInt32(cmbTipoRete.Value);
                        AnaReti.Par0 = CodificaCryptConnessione();
                        AnaReti.Par1 = CodificaPar1Connessione();
                        AnaReti.Par2 = "";
                        AnaReti.Par3 = "";
                        AnaReti.Par4 = "";

                        // The network has to be saved before the central, because the central's
                        // IDRete is read from objClassAnagraficaReti after Salva has run.
                        objClassAnagraficaReti.UDTAnagraficaReti = AnaReti;
                        objClassAnagraficaReti.Salva("");
                        
                        ClassAnagraficaCentrale objClassAnagraficaCentrale = new ClassAnagraficaCentrale();
                        ClassAnagraficaCentrale.UDT_AnagraficaCentrale AnaCent;
                        AnaCent = new ClassAnagraficaCentrale.UDT_AnagraficaCentrale();

                        // The central reuses the network description, takes address "0" and links
                        // to the network by its ID turned into a string.
                        AnaCent.Descrizione = txtDescrizioneRete.Text;
                        AnaCent.Indirizzo = "0";
                        AnaCent.IDRete = "" + objClassAnagraficaReti.UDTAnagraficaReti.IDRete;
                        AnaCent.Tipo = Convert.ToString(cmbTipoCentrale.Value);
                        AnaCent.Pin = "";
                        // Central types 5, 6 and 7 are marked as requiring a PIN, and all other
                        // types are not; the stored PIN itself stays empty.
                        if ((cmbTipoCentrale.Value.ToString() == "5") || (cmbTipoCentrale.Value.ToString() == "6") || (cmbTipoCentrale.Value.ToString() == "7"))
                            AnaCent.Pin_Richiesta = true;
                        else
                            AnaCent.Pin_Richiesta = false;

                        objClassAnagraficaCentrale.UDTAnagraficaCentrale = AnaCent;
                        objClassAnagraficaCentrale.Salva();

                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the conversions or the saves is shown as its message only,
                // and the wizard stays open.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Exactly one of the three overlapping input panels is visible for values 1 to 3, and none
        /// for 0. Values outside 0 to 3 leave the current visibility unchanged.
        /// </summary>
        private void cmbTipoConnessione_ValueChanged(object sender, EventArgs e)
        {
            switch (Convert.ToInt32(cmbTipoConnessione.Value))
            {
                case 0:
                    // NESSUNA
                    pnlCOM.Visible = false;
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = false;
                    break;
                case 1:
                    // COM
                    pnlCOM.Visible = true;
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = false;
                    break;
                case 2:
                    // SLAN
                    pnlCOM.Visible = false;
                    pnlSLan.Visible = true;
                    pnlSLanSI.Visible = false;
                    break;
                case 3:
                    // SLAN_SI
                    pnlCOM.Visible = false;
                    pnlSLan.Visible = false;
                    pnlSLanSI.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passes the new network type as sel, so cmbTipoCentrale lists only the centrals for that
        /// type.
        /// </summary>
        private void cmbTipoRete_ValueChanged(object sender, EventArgs e)
        {
            CaricaCombo("CENTRALI", ref cmbTipoCentrale, Convert.ToInt32(cmbTipoRete.Value), 0);
        }

        // pressioni bottoni di chiarimento password
        private void btnMostraPwdSLanSI_Click(object sender, EventArgs e)
        {
            // Toggles between masked and plain text: a PasswordChar of '\0' shows the typed
            // characters and '*' hides them again.
            if (txtSLanPass_SI.PasswordChar == '*')
                txtSLanPass_SI.PasswordChar = Convert.ToChar('\0');
            else
                txtSLanPass_SI.PasswordChar = '*';
            txtSLanPass_SI.Refresh();
        }
        private void btnMostraPwdSLan_Click(object sender, EventArgs e)
        {
            // The same show and hide toggle as above, applied to the password on the plain LAN
            // panel.
            if (txtSLanPass.PasswordChar == '*')
                txtSLanPass.PasswordChar = Convert.ToChar('\0');
            else
                txtSLanPass.PasswordChar = '*';
            txtSLanPass.Refresh();
        }
        private void btnMostraCryptPwdSLanSI_Click(object sender, EventArgs e)
        {
            // The same toggle again, applied to the encryption password on the SI panel.
            if (txtSLanCryptPass_SI.PasswordChar == '*')
                txtSLanCryptPass_SI.PasswordChar = Convert.ToChar('\0');
            else
                txtSLanCryptPass_SI.PasswordChar = '*';
            txtSLanCryptPass_SI.Refresh();
        }
    
    }
}
