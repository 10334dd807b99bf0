/*
 * Runs a three-page wizard that reads configuration straight from a connected control panel and
 * rewrites the panel rows stored in the local database. Page 1 only shows text. Page 2 first
 * probes the link and then opens a session to check the panel, and it leaves Next enabled only
 * when the check passes. Page 3 reads the panel memory, has the communication class export it as
 * semicolon-separated lines, and imports each line for which CodificaIDTemplate finds a template.
 * The path is chosen by _TipoCentrale: "1" for SmartLoop, "4" for SmartLine, and "5", "6" or "7"
 * for SmartLiving; the SmartLoop and SmartLine page-2 checks build DatiSeriale and the RAM image
 * fields that page 3 reuses, so page 3 depends on page 2 having run first.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Infragistics.Win.UltraWinGrid;
using CrystalDecisions.Shared;
using System.Data.OleDb;

namespace SmartLookConfig
{
    public partial class frmCaricaCentraleCentrale : System.Windows.Forms.Form
    {

        public const byte TALMENEX_SMALLLOOP = 2;

        /// <summary>
        /// Memory image filled step by step by the Comm_SmartLiving calls in
        /// EseguiElaborazione_SmartLiving. Because it is a struct, each read receives it by ref, so
        /// every call fills the same instance that ExportCentrale finally reads.
        /// </summary>
        public struct T_Ram
        {
            public byte Modello;
            public string Firmware;
            public UInt16 TastiereConfigurate;
            public UInt64 ExpanderConfigurati;
            public UInt64 ProxiConfigurati;
            public byte[] VettoreTerminaliFisici;
            public byte[] Terminali_TipoTerm;
            public string[] DescrizioniLogici;
            public string[] DescrizioniUsciteFisse;
            public string[] DescrizioniExpander;
            public string[] DescrizioniTastiere;
            public string[] DescrizioniProxi;
            public string[] DescrizioniAree;
        }

        /// <summary>
        /// Current wizard page, from 1 to 3; Wizard_Page switches on it, and Next and Prev move it
        /// by one. Only the Enabled state that Wizard_Page and the page-2 checks give the buttons
        /// keeps it in range: Prev is disabled on page 1, and Next is disabled on page 3 and after
        /// a failed check.
        /// </summary>
        private byte CurrentPage = 1;
        private string _IDRete;
        private string _IDCentrale;
        private string _TipoCentrale;
        private string _TipoConnessione;
        private string _UserName;
        private string _Pass;
        private string _Par0;
        private string _Par1;
        private Infragistics.Win.UltraWinGrid.UltraGrid _ugOggetti;
        /// <summary>
        /// Software data buffer for the SmartLoop path. inizializzaSwData resets it on page 2, and
        /// LeggiCentraliInConfigurazione fills it on page 3.
        /// </summary>
        private general_SmartLoop.T_SoftData _SwData = new general_SmartLoop.T_SoftData();
        /// <summary>
        /// RAM image of the SmartLoop panels. EseguiControlloConnessione_SmartLoop recreates it on
        /// every visit to page 2, and page 3 fills it with panel and loop data before handing it to
        /// ExportCentrale.
        /// </summary>
        private general_SmartLoop.Tag_RAM_Globale _SP_RAMGlobale;
        /// <summary>
        /// Same role for the SmartLine path. EseguiControlloConnessione_SmartLine recreates and
        /// initialises it, and EseguiElaborazione_SmartLine reads into it.
        /// </summary>
        private general_SmartLine.Tag_RAM_Globale _SP_RAMGlobaleLine;
        /// <summary>
        /// Link settings built on page 2 of the SmartLoop and SmartLine paths from
        /// _TipoConnessione, and passed to open on page 3. The SmartLiving path does not use them.
        /// </summary>
        private globaldatatype.SerialTCPSettings DatiSeriale;

        /// <summary>
        /// Shared strings and settings. Every label text is looked up in its StringheGlobali, and
        /// the object is passed by ref to err_manager and InizializzaRAMGlobale, which can
        /// therefore change it.
        /// </summary>
        private globaldatatype _DatiGlobali;

        /// <summary>
        /// The fields are assigned before InitializeComponent, and the Load handler reads
        /// _DatiGlobali, so a valid DatiGlobali must be passed here. Tipo selects the path taken on
        /// pages 2 and 3. The SmartLoop and SmartLine code parses TipoConnessione as "type-port",
        /// while Comm_SmartLiving receives it whole together with UserName, Pass, Par0 and Par1.
        /// </summary>
        public frmCaricaCentraleCentrale(string TipoConnessione,
                                       string UserName,
                                       string Pass,
                                       string Par0,
                                       string Par1,
                                       string IDRete,
                                       string IDCentrale,
                                       string Tipo,
                                       Infragistics.Win.UltraWinGrid.UltraGrid ugOggetti,
                                       globaldatatype DatiGlobali)
        {
            _IDRete = IDRete;
            _TipoCentrale = Tipo;
            _TipoConnessione = TipoConnessione;
            _IDCentrale = IDCentrale;
            _ugOggetti = ugOggetti;
            _UserName = UserName;
            _Pass = Pass;
            _Par0 = Par0;
            _Par1 = Par1;
            _DatiGlobali = DatiGlobali;
            InitializeComponent();
        }

        /// <summary>
        /// The designer also makes this button the form's CancelButton, so Esc leads to the same
        /// Close. Page 3 disables the button, so a running import cannot be cancelled with it.
        /// </summary>
        private void btnAnnulla_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region "Gestione visualizzazione"

        /// <summary>
        /// Replaces the designer's fixed texts with strings from _DatiGlobali.StringheGlobali, all
        /// taken from group 20003 with one index per control. It needs the controls that
        /// InitializeComponent creates, and it runs before the first Wizard_Page call so that page
        /// 1 already shows the looked-up text.
        /// </summary>
        public void CaricaLingua()
        {
            this.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   100, true);

            btnPrev.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   101, true);

            btnNext.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   102, true);

            btnFine.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   103, true);

            btnAnnulla.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   104, true);

            lblMsg_1_1.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   105, true);

            lblMsg_1_2.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   106, true);

            lblMsg_1_3.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   107, true);

            lblMsg_2_1.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   108, true);

            // Starts empty; the page-2 checks write their result into this label.
            lblMsg_2_2.Text = "";

            // Uses the same index 107 as lblMsg_1_3, so the footers of pages 1 and 2 show the same
            // text.
            lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   107, true);

            lblMsg_3_1.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   109, true);

            lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   110, true);

            lblMsg_3_3.Text = StringheFunct.CercaStringa(20003,
                                                   _DatiGlobali.StringheGlobali,
                                                   111, true);

        }

        /// <summary>
        /// Runs once when the form loads: first the texts, then page 1, since CurrentPage starts at
        /// 1.
        /// </summary>
        private void frmCaricaCentraleFile_Load(object sender, System.EventArgs e)
        {
            CaricaLingua();
            Wizard_Page();
        }

        /// <summary>
        /// The three panels lie on top of each other at the same position and size, and the Visible
        /// flags decide which one shows. Pages 2 and 3 do their work synchronously inside this call
        /// on the UI thread, so the window only repaints at the explicit Refresh and DoEvents calls
        /// until the call returns.
        /// </summary>
        private void Wizard_Page()
        {
            switch (CurrentPage)
            {
                case 1:// Schermata di benvenuto
                    panel1.Visible = true;
                    panel2.Visible = false;
                    panel3.Visible = false;

                    btnPrev.Enabled = false;
                    btnNext.Enabled = true;
                    btnAnnulla.Enabled = true;
                    btnFine.Visible = false;
                    break;
                case 2: //Verifica se la centrale è connessa
                    panel1.Visible = false;
                    panel2.Visible = true;
                    panel3.Visible = false;

                    // The buttons are set before the check runs. EseguiControlloConnessione and
                    // its helpers turn Next off on failure, so when the call returns, Next
                    // reflects the outcome.
                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                    btnAnnulla.Enabled = true;
                    btnFine.Visible = false;

                    EseguiControlloConnessione();

                    break;
                case 3: //Elabora
                    panel1.Visible = false;
                    panel2.Visible = false;
                    panel3.Visible = true;

                    // Prev stays enabled on page 3, while Next and Annulla are disabled for the
                    // whole run.
                    btnPrev.Enabled = true;
                    btnNext.Enabled = false;
                    btnAnnulla.Enabled = false;
                    btnFine.Visible = false;

                    // Lets panel3 paint before the blocking processing starts.
                    System.Windows.Forms.Application.DoEvents();

                    // Fine is shown once this returns, whether the import completed or an error
                    // was reported in a message box.
                    EseguiElaborazione();

                    btnFine.Visible = true;
                    break;
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // There is no bound check here; the method relies on Next being disabled on page 3 and
            // after a failed check. Coming back to page 2 from page 3 reruns the full connection
            // check, which rebuilds DatiSeriale and the RAM image.
            CurrentPage = (byte)(CurrentPage + 1);
            Wizard_Page();
        }

        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            // Going back from page 2 to page 1 only switches panels. Going back from page 3 to
            // page 2 runs the connection check again.
            CurrentPage = (byte)(CurrentPage - 1);
            Wizard_Page();
        }

        #endregion

        #region "Estrazione dati SmartLiving"

        #region "Trasforma tipo e numero di IO in id del template"

        /// <summary>
        /// Maps one exported line's type code and number to an IDTemplate through
        /// ClassAnagraficaTemplate. Each case fixes an IDGruppo, derives Indirizzo (mostly by
        /// subtracting an offset from NumeroIO), builds a WHERE filter and calls CaricaWHERE. When
        /// CaricaWHERE reports a match, the method returns the IDTemplate of the first row in
        /// Tables[0]. No match, a non-numeric NumeroIO (Convert.ToInt32 throws) or any other
        /// exception gives 0, which isInConfFile treats as a line to skip.
        /// </summary>
        private int CodificaIDTemplate(string TipoIO, string NumeroIO)
        {
            try
            {
                ClassAnagraficaTemplate clsAnagTemplate = new ClassAnagraficaTemplate();
                string idGruppo = "";
                string indirizzo = "";
                string strSQL = "";
                bool blnRes = false;

                switch (TipoIO)
                {
                    // Single-address types always query Indirizzo '1', whatever the NumeroIO.
                    case "300830031": //Tastiera
                        idGruppo = "120";

                        indirizzo = "1";
                        // For these cases Tipo comes from _TipoCentrale. With _TipoCentrale "5",
                        // this filter reads (Tipo=5) AND (IDGruppo=120) AND (Indirizzo='1').
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830032": //Tastiera LCD
                        idGruppo = "130";

                        indirizzo = "1";
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850022": //Modulo espansione - kbus
                        idGruppo = "140";

                        // Example: NumeroIO "12" gives Indirizzo "2", and "10" gives "0". A number
                        // below 10 gives a negative address, which is still queried as text.
                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 10).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830033": //Proximity
                        idGruppo = "160";

                        // Offset 100: NumeroIO "103" gives Indirizzo "3". The next cases follow
                        // the same pattern with offsets 200, 300, 400 and, for the hardwired
                        // expansion, 3000.
                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 100).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830034": //Espansione bus
                        idGruppo = "170";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 200).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830035": //Sirene
                        idGruppo = "150";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 300).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830036": //Rele
                        idGruppo = "180";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 400).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830037": //Telecomando
                        idGruppo = "190";

                        string ModStringa = "";

                        // The first digit picks both the offset and the Identificatore prefix.
                        // "1005" gives Indirizzo "5" with Like '70%'. Any other first digit takes
                        // the second branch, so "2003" gives "3" with Like '71%'. An empty
                        // NumeroIO makes Substring throw, and the method returns 0.
                        if (NumeroIO.Substring(0, 1) == "1")
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 1000).ToString();
                            ModStringa = "Like '70%'";
                        }
                        else
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 2000).ToString();
                            ModStringa = "Like '71%'";
                        }

                        strSQL = "(Tipo=" + _TipoCentrale + ")  AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "') AND (Identificatore " + ModStringa + ")";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300830038": //Espansione hardwired
                        idGruppo = "210";
                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 3000).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";
                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850001": //Hardwired panel IOR48
                        idGruppo = "10";

                        indirizzo = "1";
                        // The hardwired panel cases put Tipo=1 into the filter instead of using
                        // _TipoCentrale, so they resolve against the same templates whatever the
                        // panel type.
                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850002": //Hardwired panel IOR816
                        idGruppo = "20";

                        indirizzo = "2";

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850003": //Hardwired panel IOR8
                        idGruppo = "30";

                        indirizzo = "3";

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850004": //Hardwired panel IOR16
                        idGruppo = "40";

                        indirizzo = "4";

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850006": //Hardwired panel IRP1108
                        idGruppo = "50";

                        // Each of these panel cases has its own offset. For example, "300850006"
                        // with NumeroIO "13" gives Indirizzo "3", and "300850011" with "503" gives
                        // "3".
                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 10).ToString();

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850007": //Hardwired panel IRP3108
                        idGruppo = "60";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 20).ToString();

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850009": //Hardwired panel IRP116
                        idGruppo = "80";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 40).ToString();

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850010": //Hardwired panel IRP316
                        idGruppo = "90";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 100).ToString();

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850011": //Hardwired panel IRP616
                        idGruppo = "100";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 500).ToString();

                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300850012": //MPT
                        idGruppo = "110";

                        // MPT numbers fall into thousand-wide bands with exclusive bounds, so
                        // "3012" gives Indirizzo "12". A value exactly on a boundary (1000, 2000
                        // and so on) or outside 1001 to 8999 matches no band, so Indirizzo stays
                        // empty and the filter asks for Indirizzo=''.
                        if (System.Convert.ToInt32(NumeroIO) > 1000 && System.Convert.ToInt32(NumeroIO) < 2000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 1000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 2000 && System.Convert.ToInt32(NumeroIO) < 3000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 2000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 3000 && System.Convert.ToInt32(NumeroIO) < 4000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 3000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 4000 && System.Convert.ToInt32(NumeroIO) < 5000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 4000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 5000 && System.Convert.ToInt32(NumeroIO) < 6000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 5000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 6000 && System.Convert.ToInt32(NumeroIO) < 7000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 6000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 7000 && System.Convert.ToInt32(NumeroIO) < 8000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 7000).ToString();
                        }
                        if (System.Convert.ToInt32(NumeroIO) > 8000 && System.Convert.ToInt32(NumeroIO) < 9000)
                        {
                            indirizzo = (System.Convert.ToInt32(NumeroIO) - 8000).ToString();
                        }

                        // Besides the address, the whole NumeroIO must equal Identificatore.
                        // Numbers from different bands with the same remainder, such as "1012" and
                        // "3012", therefore select different rows.
                        strSQL = "(Tipo=1) AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "') AND (Identificatore ='" + NumeroIO + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300890001": //Bus posterior
                        idGruppo = "220";

                        indirizzo = "1";
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";

                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300890002": //Posterior IOP1 - PCP1
                        idGruppo = "230";

                        // The offsets here are 9, 99 and 199, so the first number of each range
                        // maps to address 1: "10", "100" and "200" each give "1".
                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 9).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";
                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300890003": //Posterior IOP2
                        idGruppo = "240";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 99).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";
                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                    case "300890004": //Posterior IOP3
                        idGruppo = "250";

                        indirizzo = (System.Convert.ToInt32(NumeroIO) - 199).ToString();
                        strSQL = "(Tipo=" + _TipoCentrale + ") AND (IDGruppo=" + idGruppo + ") AND (Indirizzo='" + indirizzo + "')";
                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;

                    default:
                        // An unknown type code still goes through CaricaWHERE, with a fixed
                        // filter. It yields a nonzero ID only if that query reports a match.
                        strSQL = "(Tipo=0) AND (IDGruppo=0) AND (Indirizzo='0')";
                        blnRes = clsAnagTemplate.CaricaWHERE(strSQL);
                        break;
                }

                // If CaricaWHERE returns true but the table has no rows, Rows[0] throws, and the
                // catch turns that into 0.
                if (blnRes)
                {
                    return System.Convert.ToInt32(clsAnagTemplate.AnagraficaTemplate.Tables[0].Rows[0]["IDTemplate"]);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region "Fa da filtro per le righe da scrivere"

        /// <summary>
        /// Parses one exported line of the form "number;description;type;..." and reports whether
        /// CodificaIDTemplate finds a template for it. Descrizione is written through ref before
        /// the lookup, so the caller's variable changes even when the result is false. IDTemplate
        /// receives the lookup result, which is 0 when no template matches. A line with fewer than
        /// three fields throws on indexing, and the method returns false.
        /// </summary>
        private bool isInConfFile(string MyString,
                                  ref string Descrizione,
                                  ref int IDTemplate)
        {
            try
            {
                string[] StrAppoggio;
                string strNumeroIO, Tipo;

                strNumeroIO = "";
                Tipo = "";

                // Only the first three fields are read. Example: "12;Zone A;300850022;..." yields
                // number "12", description "Zone A" and type "300850022". The seven-field rule is
                // checked by the first pass of ElaboraFileImport and ElaboraFileImport_SmartLine,
                // not here.
                StrAppoggio = MyString.Split(System.Convert.ToChar(";"));

                strNumeroIO = StrAppoggio[0].Trim();
                Descrizione = StrAppoggio[1].Trim();
                Tipo = StrAppoggio[2].Trim();

                IDTemplate = CodificaIDTemplate(Tipo, strNumeroIO);

                if (IDTemplate != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region "Gestione del file import centrale"

        /// <summary>
        /// Replaces the stored rows of the current panel _IDCentrale with the lines of MyFileString
        /// that map to a template. A first pass counts the lines up to the first null and requires
        /// exactly 7 semicolon-separated fields in each. Only after every line passes does Elimina
        /// drop the panel's rows, and a second pass saves one row per matching line. Exceptions are
        /// shown in a message box, and the method returns false.
        /// </summary>
        private bool ElaboraFileImport(string[] MyFileString)
        {
            try
            {
                ClassAnagraficaRigheCentrali clsAR = new ClassAnagraficaRigheCentrali();
                ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali udtAR = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();

                string MyDescrizione = "";
                int MyIDTemplate = 0;

                int ListSize = 0;
                int i = 0;

                //Calcola il numero dinamico dell'array
                for (i = 0; i < MyFileString.Length; i++)
                {
                    // The array is a fixed-size buffer. The lines end at the first null entry, and
                    // nothing after it is read.
                    if (MyFileString[i] == null)
                    {
                        break;
                    }
                    string[] StrAppoggio3 = MyFileString[i].Split(System.Convert.ToChar(";"));
                    // Controlla che il numero di elementi da un risultato assegnabile all'array
                    if (StrAppoggio3.Length != 7)
                    {
                        // Example: a single line with 6 fields rejects the whole array, not just
                        // that line, and the existing rows stay untouched.
                        return false;
                    }
                    ListSize = ListSize + 1;
                }

                // Convert.ToInt32 throws on a non-numeric _IDCentrale, and the catch reports it.
                clsAR.Elimina(System.Convert.ToInt32(_IDCentrale));

                progressBar2.Visible = true;
                progressBar2.Minimum = 0;
                // The bar has one step per counted line. The second pass advances it for skipped
                // lines too, so it ends full.
                progressBar2.Maximum = ListSize;
                progressBar2.Value = 0;

                for (i = 0; i < MyFileString.Length; i++)
                {
                    if (MyFileString[i] == null)
                    {
                        break;
                    }

                    if (isInConfFile(MyFileString[i], ref MyDescrizione, ref MyIDTemplate))
                    {
                        udtAR = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();
                        udtAR.IDCentrale = System.Convert.ToInt32(_IDCentrale);
                        udtAR.IDRiga = i;
                        udtAR.Descrizione = MyDescrizione;
                        udtAR.IDTemplate = System.Convert.ToString(MyIDTemplate);

                        // The same clsAR instance is reused; each assignment replaces its current
                        // record before Salva writes it.
                        clsAR.UDTAnagraficaRigheCentrali = udtAR;
                        clsAR.Salva();
                        // DoEvents after each save keeps the window repainting during a long
                        // import.
                        System.Windows.Forms.Application.DoEvents();
                    }

                    progressBar2.Value += 1;
                    progressBar2.Refresh();
                }

                progressBar2.Visible = false;
                clsAR = null;

                // Both page-3 status labels are hidden at the end; the calling method may hide
                // them again.
                lblMsg_3_1.Visible = false;
                lblMsg_3_2.Visible = false;

                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Reads a SmartLiving panel and imports its lines for _IDCentrale. progressBar1 counts
        /// three stages (firmware read, export, import), and progressBar2 counts the seven memory
        /// reads. If the firmware read fails, every stage is skipped and only the connection is
        /// closed, so the stored rows stay as they were.
        /// </summary>
        private void EseguiElaborazione_SmartLiving()
        {
            try
            {
                // Holds up to 1000 exported lines. Entries that ExportCentrale leaves null end the
                // import loops.
                string[] FileApp = new string[1000];
                string SWRelease = "";
                byte DefIngiotto = 0;
                T_Ram RamDati = new T_Ram() { };

                progressBar1.Visible = true;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 3;
                progressBar1.Value = 0;

                // Built from the constructor arguments; the page-2 check uses the same five
                // values.
                Comm_SmartLiving cmd = new Comm_SmartLiving(_TipoConnessione, _UserName, _Pass, _Par0, _Par1);

                // The release and the second value returned here are passed on to InizializzaRam,
                // which prepares RamDati before the other reads fill it.
                if (cmd.LeggiRevisioneFirmware(ref SWRelease, ref DefIngiotto))
                {

                    lblMsg_3_2.Visible = true;

                    lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                         _DatiGlobali.StringheGlobali,
                                                         112, true);
                    lblMsg_3_2.Refresh();

                    progressBar1.Value += 1;
                    progressBar1.Refresh();

                    progressBar2.Visible = true;
                    progressBar2.Minimum = 0;
                    progressBar2.Maximum = 7;
                    progressBar2.Value = 0;

                    // The reads run in a fixed order on the same RamDati: RAM setup, hardware
                    // configuration, terminals, then the four LeggiDescrizioni calls. Their return
                    // values are not checked, and each step moves progressBar2 by one of its 7
                    // steps.
                    cmd.InizializzaRam(ref RamDati, SWRelease, DefIngiotto);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    cmd.LeggiConfigurazioneHW(ref RamDati);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    cmd.LeggiTerminali(ref RamDati);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    cmd.LeggiDescrizioniExpander(ref RamDati);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    cmd.LeggiDescrizioniTastiere(ref RamDati);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    cmd.LeggiDescrizioniProxi(ref RamDati);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    cmd.LeggiDescrizioniAree(ref RamDati);

                    progressBar2.Value += 1;
                    progressBar2.Refresh();

                    progressBar2.Visible = false;

                    lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             113, true);
                    lblMsg_3_2.Refresh();

                    // Turns RamDati into text lines in FileApp. ElaboraFileImport then filters
                    // these lines and stores them for _IDCentrale.
                    cmd.ExportCentrale(ref FileApp, RamDati, _DatiGlobali);

                    progressBar1.Value += 1;
                    progressBar1.Refresh();

                    ElaboraFileImport(FileApp);

                    progressBar1.Value += 1;
                    progressBar1.Refresh();
                    lblMsg_3_2.Visible = false;
                }

                // Reached both after a full run and after a failed firmware read. An exception
                // skips it and goes straight to the message box.
                cmd.ChiudiConnessione();

                progressBar1.Visible = false;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Checks that the connected SmartLiving panel matches _TipoCentrale.
        /// LeggiRevisioneFirmwareNoMsg returns the firmware release and a panel code. For types
        /// "5", "6" and "7", the code must equal the fixed value in the switch, and any other type
        /// passes. The outcome goes to lblMsg_2_2 and lblMsg_2_3, Next stays enabled only when the
        /// read succeeds and the code matches, and every non-exception path closes the connection.
        /// </summary>
        private void EseguiControlloConnessione_SmartLiving()
        {
            try
            {
                string SWRelease = "";
                string DefPannello = "";
                bool blnIsMatch = true;

                Comm_SmartLiving cmd = new Comm_SmartLiving(_TipoConnessione, _UserName, _Pass, _Par0, _Par1);

                lblMsg_2_2.Visible = true;

                if (cmd.LeggiRevisioneFirmwareNoMsg(ref SWRelease, ref DefPannello))
                {
                    // Example: _TipoCentrale "6" with a panel code of "00515" sets blnIsMatch to
                    // false and leads to the mismatch message.
                    switch (_TipoCentrale)
                    {
                        case "5":
                            if (DefPannello != "00515")
                            {
                                blnIsMatch = false;
                            }
                            break;
                        case "6":
                            if (DefPannello != "01050")
                            {
                                blnIsMatch = false;
                            }
                            break;
                        case "7":
                            if (DefPannello != "10100")
                            {
                                blnIsMatch = false;
                            }
                            break;


                    }
                    // On a mismatch, the page shows message 114 with footer 115 and disables Next.
                    // Prev stays on so the user can go back.
                    if (blnIsMatch == false)
                    {
                        lblMsg_2_1.Visible = false;

                        lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                                 _DatiGlobali.StringheGlobali,
                                                                 114, true);

                        lblMsg_2_2.Refresh();

                        lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                                 _DatiGlobali.StringheGlobali,
                                                                 115, true);

                        lblMsg_2_3.Refresh();

                        btnPrev.Enabled = true;
                        btnNext.Enabled = false;
                        btnAnnulla.Enabled = true;
                        btnFine.Visible = false;

                        cmd.ChiudiConnessione();
                        return;

                    }

                    lblMsg_2_1.Visible = false;

                    // The success text joins strings 116 and 117 with the panel code and, in
                    // parentheses, the firmware release.
                    lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             116, true)
                                                             + " " +
                                                             StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             117, true)
                                                             + " " +
                                                             DefPannello + " (" + SWRelease + ")";

                    lblMsg_2_2.Refresh();

                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                    btnAnnulla.Enabled = true;
                    btnFine.Visible = false;

                    cmd.ChiudiConnessione();
                    return;
                }


                // Reached only when the firmware read fails. It uses the same footer as the
                // mismatch case but message 118.
                lblMsg_2_1.Visible = false;

                lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             118, true);

                lblMsg_2_2.Refresh();

                lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             115, true);

                lblMsg_2_3.Refresh();

                btnPrev.Enabled = true;
                btnNext.Enabled = false;
                btnAnnulla.Enabled = true;
                btnFine.Visible = false;

                cmd.ChiudiConnessione();
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        #endregion

        #region "Estrazione dati per line"

        #region "Gestione del file import centrale"

        /// <summary>
        /// The same two-pass import as ElaboraFileImport, used by the SmartLine path. All lines
        /// must have 7 fields, the panel's rows are deleted only after that check, and matching
        /// lines are saved with their array index as IDRiga.
        /// </summary>
        private bool ElaboraFileImport_SmartLine(string[] MyFileString)
        {
            try
            {
                ClassAnagraficaRigheCentrali clsAR = new ClassAnagraficaRigheCentrali();
                ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali udtAR = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();

                string MyDescrizione = "";
                int MyIDTemplate = 0;

                int ListSize = 0;
                int i = 0;

                //Calcola il numero dinamico dell'array
                for (i = 0; i < MyFileString.Length; i++)
                {
                    if (MyFileString[i] == null)
                    {
                        break;
                    }
                    // Any line without exactly 7 fields makes the method return false before
                    // Elimina runs.
                    string[] StrAppoggio3 = MyFileString[i].Split(System.Convert.ToChar(";"));
                    // Controlla che il numero di elementi da un risultato assegnabile all'array
                    if (StrAppoggio3.Length != 7)
                    {
                        return false;
                    }
                    ListSize = ListSize + 1;
                }

                clsAR.Elimina(System.Convert.ToInt32(_IDCentrale));

                progressBar2.Visible = true;
                progressBar2.Minimum = 0;
                progressBar2.Maximum = ListSize;
                progressBar2.Value = 0;


                for (i = 0; i < MyFileString.Length; i++)
                {
                    if (MyFileString[i] == null)
                    {
                        break;
                    }

                    if (isInConfFile(MyFileString[i], ref MyDescrizione, ref MyIDTemplate))
                    {
                        udtAR = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();
                        udtAR.IDCentrale = System.Convert.ToInt32(_IDCentrale);
                        // The index in the buffer becomes IDRiga, so lines without a template
                        // leave gaps in the numbering.
                        udtAR.IDRiga = i;
                        udtAR.Descrizione = MyDescrizione;
                        udtAR.IDTemplate = System.Convert.ToString(MyIDTemplate);

                        clsAR.UDTAnagraficaRigheCentrali = udtAR;
                        clsAR.Salva();
                        System.Windows.Forms.Application.DoEvents();
                    }

                    progressBar2.Value += 1;
                    progressBar2.Refresh();
                }

                progressBar2.Visible = false;
                clsAR = null;

                lblMsg_3_1.Visible = false;
                lblMsg_3_2.Visible = false;

                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Reads a SmartLine panel over the link prepared on page 2 and imports it. It relies on
        /// DatiSeriale and _SP_RAMGlobaleLine from EseguiControlloConnessione_SmartLine, and it
        /// builds its Comm_SmartLine from that RAM image. progressBar1 has four steps: handshake,
        /// read, export and import. Export and import run only when both LeggiCentrale and
        /// LeggiZone succeed, so a failed read leaves the stored rows unchanged.
        /// </summary>
        private void EseguiElaborazione_SmartLine()
        {
            try
            {
                string[] FileApp = new string[1000];

                Comm_SmartLine cmd = new Comm_SmartLine(_SP_RAMGlobaleLine ,_DatiGlobali);

                // A fresh strings object is passed to the read calls, while open receives the
                // form's own StringheGlobali.
                globaldatatype.StringheGlobaliType StringheD = new globaldatatype.StringheGlobaliType();

                int iErr = 0;
                string strPannello = "";

                bool blnCaricato = false;

                progressBar1.Visible = true;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 4;
                progressBar1.Value = 0;
                progressBar1.Refresh();

                progressBar2.Visible = true;

                lblMsg_3_1.Text = "";
                lblMsg_3_1.Visible = true;
                lblMsg_3_2.Text = "";
                lblMsg_3_2.Visible = true;

                // If open returns -1, the whole read is skipped and blnCaricato stays false, so no
                // export or import runs and progressBar1 advances only three of its four steps.
                if (cmd.open(DatiSeriale, _DatiGlobali.StringheGlobali ,0 ,0) != -1)
                {
                    // The handshake writes the hardware signature into the RAM image, and
                    // LeggiZone later receives its Modello. If err_manager returns false, the
                    // method closes the link and returns without importing.
                    iErr = cmd.init_com_rw(0, true, ref _SP_RAMGlobaleLine.FirmaHardware);
                    if (!general_SmartLine.err_manager(iErr, _DatiGlobali, ref strPannello))
                    {
                        cmd.close();
                        return;
                    }

                    progressBar1.Value += 1;
                    progressBar1.Refresh();

                    if (cmd.LeggiCentrale(0, ref _SP_RAMGlobaleLine.Centrale, StringheD, ref progressBar2))
                    {
                        // Zone reading takes the BusConfig that LeggiCentrale has just stored in
                        // Centrale, so the two calls must stay in this order. The zones of the
                        // base unit and of four expansions go into separate fields of the RAM
                        // image.
                        if (cmd.LeggiZone(0, _SP_RAMGlobaleLine.Centrale.BusConfig, ref _SP_RAMGlobaleLine.ZoneBase, ref _SP_RAMGlobaleLine.ZoneEsp1, ref _SP_RAMGlobaleLine.ZoneEsp2, ref _SP_RAMGlobaleLine.ZoneEsp3, ref _SP_RAMGlobaleLine.ZoneEsp4, StringheD, _SP_RAMGlobaleLine.FirmaHardware.Modello, ref progressBar2))
                        {
                            blnCaricato = true;
                        }
                        else
                        {
                            blnCaricato = false;
                        }
                    }
                    else
                    {
                        blnCaricato = false;
                    }

                    // The link is closed before the export, which then works from the RAM image
                    // alone.
                    cmd.close();

                    System.Windows.Forms.Application.DoEvents();
                }

                progressBar2.Visible = false;

                lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                     _DatiGlobali.StringheGlobali,
                                                     113, true);
                lblMsg_3_2.Refresh();

                progressBar1.Value += 1;
                progressBar1.Refresh();

                if ((blnCaricato == true))
                {
                    // progressBar2 is passed to the export so that the export can drive it.
                    cmd.ExportCentrale(ref FileApp, _SP_RAMGlobaleLine, ref progressBar2);
                }
                progressBar1.Value += 1;
                progressBar1.Refresh();

                if ((blnCaricato == true))
                {
                    ElaboraFileImport_SmartLine(FileApp);
                }
                progressBar1.Value += 1;
                progressBar1.Refresh();

                progressBar1.Visible = false;

                lblMsg_3_1.Visible = false;
                lblMsg_3_2.Visible = false;

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Builds the SmartLine link settings and RAM image, then does a handshake to show the
        /// panel model and release. _TipoConnessione is split at the hyphen into type and port, for
        /// example "0-COM3". Anything that does not split into exactly two parts falls back to type
        /// "0" on "COM1". The port text goes into both the serial port and the IP field, Next stays
        /// enabled on success, and a rejected handshake disables Next.
        /// </summary>
        private void EseguiControlloConnessione_SmartLine()
        {
            try
            {
                general_SmartLine cmd = new general_SmartLine();
                Comm_SmartLine dcmd;
                string modeltype = "";
                // Replaced on every visit to page 2, so page 3 always uses the settings from the
                // latest check.
                DatiSeriale = new globaldatatype.SerialTCPSettings();
                string[] StrAppoggio;
                string Porta = "";
                string strPannello = "";
                string TipoConn = "";
                int iErr = 0;

                StrAppoggio = _TipoConnessione.Split(System.Convert.ToChar("-"));
                if (StrAppoggio.Length == 2)
                {
                    TipoConn = StrAppoggio[0].Trim();
                    Porta = StrAppoggio[1].Trim();
                }
                else
                {
                    TipoConn = "0";
                    Porta = "COM1";
                }

                _SP_RAMGlobaleLine = new general_SmartLine.Tag_RAM_Globale() { };

                DatiSeriale.TipoComm = System.Convert.ToInt32(TipoConn);
                DatiSeriale.SerialeLocale.NumPorta = Porta;
                // The SmartLoop check sets the same MaxTent and TimeOut values, but LenFrame is 64
                // there instead of 170.
                DatiSeriale.MaxTent = 3;
                DatiSeriale.LenFrame = 170;
                DatiSeriale.IPAddress = Porta;
                DatiSeriale.TimeOut = 10000;

                // Runs before the Comm_SmartLine is constructed, so the constructor receives the
                // initialised image.
                cmd.InizializzaRAMGlobale(ref _SP_RAMGlobaleLine, ref _DatiGlobali.StringheGlobali, 2, 0);

                dcmd = new Comm_SmartLine(_SP_RAMGlobaleLine, _DatiGlobali);

                lblMsg_2_2.Visible = true;

                // A -1 from open skips both branches, leaving the labels and buttons as
                // Wizard_Page set them.
                if (dcmd.open(DatiSeriale, _DatiGlobali.StringheGlobali, 0, 0) != -1)
                {
                    iErr = dcmd.init_com_rw(0, true, ref _SP_RAMGlobaleLine.FirmaHardware);
                    if (general_SmartLine.err_manager(iErr, _DatiGlobali, ref strPannello))
                    {
                        lblMsg_2_1.Visible = false;
                        // Modello 1 selects string 123; 0 and any other value select 122.
                        switch (_SP_RAMGlobaleLine.FirmaHardware.Modello)
                        {
                            case 1:
                                modeltype = StringheFunct.CercaStringa(20003,
                                                                   _DatiGlobali.StringheGlobali,
                                                                   123, true);
                                break;
                            case 0:
                            default:
                                modeltype = StringheFunct.CercaStringa(20003,
                                                                   _DatiGlobali.StringheGlobali,
                                                                   122, true);
                                break;
                        }
                        lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                                     _DatiGlobali.StringheGlobali,
                                                                     116, true)
                                                                   + ": " +
                                                                   modeltype + " (" + _SP_RAMGlobaleLine.FirmaHardware.Release + ")";
                        lblMsg_2_2.Refresh();

                        btnPrev.Enabled = true;
                        btnNext.Enabled = true;
                        btnAnnulla.Enabled = true;
                        btnFine.Visible = false;

                        dcmd.close();
                        dcmd = null;
                    }
                    else
                    {
                        // On a rejected handshake, lblMsg_2_2 shows the text that err_manager
                        // placed in strPannello.
                        lblMsg_2_1.Visible = false;

                        lblMsg_2_2.Text = strPannello;

                        lblMsg_2_2.Refresh();

                        lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                                     _DatiGlobali.StringheGlobali,
                                                                     115, true);

                        lblMsg_2_3.Refresh();

                        btnPrev.Enabled = true;
                        btnNext.Enabled = false;
                        btnAnnulla.Enabled = true;
                        btnFine.Visible = false;

                        dcmd.close();
                        dcmd = null;
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        #endregion

        #region "Estrazione dati per SmartLoop"

        #region "Gestione del file import centrale"

        /// <summary>
        /// One panel's export as filled by Comm_SmartLoop.ExportCentrale: its lines, plus the
        /// description and address saved on the panel record. ElaboraFileImport_SmartLook skips an
        /// entry whose FAppoggio is null.
        /// </summary>
        public struct FileApp
        {
            public string[] FAppoggio;
            public string DescrizioneCentrale;
            public string IndirizzoCentrale;
        }

        /// <summary>
        /// Rewrites the whole network _IDRete from the exported panels. All row records of the
        /// network are deleted first. Then each entry that has lines is saved as a panel record,
        /// and its matching lines are saved as rows. Existing panel records are reused in the order
        /// CaricaCentraliRete returns them, and any surplus is deleted at the end. Unlike the
        /// single-panel import, there is no field-count check; exceptions are shown in a message
        /// box and return false.
        /// </summary>
        private bool ElaboraFileImport_SmartLook(FileApp[] StrutturaAppoggio)
        {
            try
            {
                ClassAnagraficaCentrale clsAC = new ClassAnagraficaCentrale();
                ClassAnagraficaCentrale clsAC_app = new ClassAnagraficaCentrale();
                ClassAnagraficaCentrale.UDT_AnagraficaCentrale udtAC = new ClassAnagraficaCentrale.UDT_AnagraficaCentrale();
                ClassAnagraficaRigheCentrali clsAR = new ClassAnagraficaRigheCentrali();
                ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali udtAR = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();

                string MyDescrizione = "";
                int MyIDTemplate = 0;

                int i = 0;
                int z = 0;
                int ia = 0;
                int IDCentraleSelezionata = 0;

                // Deletion happens before anything new is written, and it covers every panel of
                // the network, not just one.
                clsAR.EliminaRigheCentraliRete(System.Convert.ToInt32(_IDRete));

                clsAC.CaricaCentraliRete(System.Convert.ToInt32(_IDRete));

                progressBar2.Value = 0;



                for (i = 0; i < StrutturaAppoggio.Length; i++)
                {
                    if (StrutturaAppoggio[i].FAppoggio != null)
                    {
                        udtAC = new ClassAnagraficaCentrale.UDT_AnagraficaCentrale();

                        // z counts the entries saved so far. The z-th loaded panel keeps its
                        // IDCentrale, and entries beyond the loaded rows get 0. Example: 2 stored
                        // panels and 3 entries with lines reuse the IDs of rows 0 and 1, then give
                        // 0 to the third.
                        if (clsAC.AnagraficaCentrale.Tables[0].Rows.Count >= (z + 1))
                        {
                            udtAC.IDCentrale = System.Convert.ToInt32(clsAC.AnagraficaCentrale.Tables[0].Rows[z]["IDCentrale"]);
                        }
                        else
                        {
                            udtAC.IDCentrale = 0;
                        }
                        udtAC.Descrizione = StrutturaAppoggio[i].DescrizioneCentrale;
                        udtAC.Indirizzo = StrutturaAppoggio[i].IndirizzoCentrale;
                        udtAC.IDRete = _IDRete;
                        // Every saved panel record gets type "1" and an empty Pin.
                        udtAC.Tipo = "1";
                        udtAC.Pin = "";

                        clsAC_app.UDTAnagraficaCentrale = udtAC;
                        clsAC_app.Salva();


                        // The rows use the ID read back from clsAC_app after Salva. For a record
                        // saved with IDCentrale 0, the rows take whatever value Salva leaves
                        // there.
                        IDCentraleSelezionata = clsAC_app.UDTAnagraficaCentrale.IDCentrale;

                        progressBar2.Visible = true;
                        progressBar2.Minimum = 0;
                        // The maximum is the buffer length, not the line count, and the bar
                        // advances only for saved lines, so it can stop short of full.
                        progressBar2.Maximum = StrutturaAppoggio[i].FAppoggio.Length;
                        progressBar2.Value = 0;

                        for (ia = 0; ia < StrutturaAppoggio[i].FAppoggio.Length; ia++)
                        {
                            if (StrutturaAppoggio[i].FAppoggio[ia] == null)
                            {
                                // Each panel's lines also end at the first null entry.
                                break;
                            }

                            if (isInConfFile(StrutturaAppoggio[i].FAppoggio[ia], ref MyDescrizione, ref MyIDTemplate))
                            {
                                udtAR = new ClassAnagraficaRigheCentrali.UDT_AnagraficaRigheCentrali();
                                udtAR.IDCentrale = IDCentraleSelezionata;
                                // IDRiga is the index within this panel's lines, so every panel's
                                // rows start at 0.
                                udtAR.IDRiga = ia;
                                udtAR.Descrizione = MyDescrizione;
                                udtAR.IDTemplate = System.Convert.ToString(MyIDTemplate);

                                clsAR.UDTAnagraficaRigheCentrali = udtAR;
                                clsAR.Salva();

                                progressBar2.Value += 1;
                                progressBar2.Refresh();

                                System.Windows.Forms.Application.DoEvents();
                            }
                        }

                        z = z + 1;
                    }
                }

                // Example: 3 stored panels and 2 saved entries leave z at 2, so only the third
                // stored panel is deleted.
                for (int j = z; j < clsAC.AnagraficaCentrale.Tables[0].Rows.Count; j++)
                {
                    clsAC_app.Elimina(System.Convert.ToInt32(clsAC.AnagraficaCentrale.Tables[0].Rows[j]["IDCentrale"]));
                }

                progressBar2.Visible = false;
                clsAR = null;

                lblMsg_3_1.Visible = false;
                lblMsg_3_2.Visible = false;

                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets liv, sel and ord to 255 for 30 groups of 3000 entries before
        /// LeggiCentraliInConfigurazione fills _SwData. It assumes SwData.SwData has at least 30
        /// elements, each with a SwDataTree of at least 3000 entries. Smaller arrays throw, and the
        /// page-2 caller catches the exception and shows it.
        /// </summary>
        private void inizializzaSwData(ref general_SmartLoop.T_SoftData SwData)
        {
            int iMax = 0;
            iMax = 3000;

            for (int crp = 0; crp < 30; crp++)
            {
                for (int i = 0; i < iMax; i++)
                {
                    SwData.SwData[crp].SwDataTree[i].liv = 255;
                    SwData.SwData[crp].SwDataTree[i].sel = 255;
                    SwData.SwData[crp].SwDataTree[i].ord = 255;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads every reachable SmartLoop panel and imports them as the network. When panel_viewed
        /// is 0, only the panel at address 0 is read. Otherwise, each panel whose bit is set in
        /// panel_viewed and clear in panel_netfault is read at address bit+1 into the next free
        /// slot. For each panel the method reads the description, loops 1 and 2, the repeater and
        /// IO presence, and whichever of loops 3 to 8 are present; then the whole RAM image is
        /// exported and imported.
        /// </summary>
        private void EseguiElaborazione_SmartLoop()
        {
            try
            {
                // Room for 30 panels, matching the 30 bits scanned below.
                FileApp[] FileAppoggio = new FileApp[30];

                Comm_SmartLoop cmd = new Comm_SmartLoop(_SP_RAMGlobale);

                globaldatatype.StringheGlobaliType StringheD = new globaldatatype.StringheGlobaliType();

                int iErr = 0;
                string strPannelloNodo = "";
                string strPannello = "";
                string pwd = "";

                progressBar1.Visible = true;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 4;
                progressBar1.Value = 0;
                progressBar1.Refresh();

                progressBar2.Visible = true;

                lblMsg_3_1.Text = "";
                lblMsg_3_1.Visible = true;
                lblMsg_3_2.Text = "";
                lblMsg_3_2.Visible = true;

                if (cmd.open(DatiSeriale, StringheD, progressBar2, 0, 0) != -1)
                {
                    // Handshake at address 0. pwd receives a value from the panel that is passed
                    // on to every loop read below.
                    iErr = cmd.init_com_rw(0, 255, 0, false, ref strPannello, ref pwd);
                    if (!general_SmartLoop.err_manager(iErr, 0, ref _DatiGlobali, ref strPannello))
                    {
                        cmd.close();
                        return;
                    }

                    // Fills the two 32-bit masks of slot 0 that the branches below test. A false
                    // result closes the link and returns before any import.
                    if (cmd.LeggiCentraliInConfigurazione(0, ref _SP_RAMGlobale.ConfigurazionePannelli[0].panel_viewed, ref _SP_RAMGlobale.ConfigurazionePannelli[0].panel_netfault, ref _SwData, 0, false))
                    {
                        // A zero mask takes the single-panel branch, which uses slot 0 and address
                        // 0.
                        if (_SP_RAMGlobale.ConfigurazionePannelli[0].panel_viewed == 0)
                        {
                            progressBar1.Value += 1;
                            progressBar1.Refresh();
                            _SP_RAMGlobale.LoggerFilters[0].nodeinfo_address = 0;
                            cmd.LeggiDescrizioneCentrale(ref _SP_RAMGlobale, 0, 0);
                            string strWITH = "";
                            if (_SP_RAMGlobale.ConfigurazionePannelli[0].Label != "")
                            {
                                // The status text is the address padded to two digits plus the
                                // panel label; for example, address 3 with label "North" gives "03
                                // North". With an empty label, strWITH stays empty, and the status
                                // shows only string 119 followed by " - ".
                                strWITH = _SP_RAMGlobale.LoggerFilters[0].nodeinfo_address.ToString().PadLeft(2, '0') + " " + _SP_RAMGlobale.ConfigurazionePannelli[0].Label;
                                strWITH = strWITH.Trim();

                            }

                            // Loops 0 and 1 are always marked enabled and enrolled; higher loops
                            // are marked only after their presence check.
                            _SP_RAMGlobale.ConfigurazionePannelli[0].IsPresente = true;
                            _SP_RAMGlobale.Loops[0].Loop[0].Status.Enabled = true;
                            _SP_RAMGlobale.Loops[0].Loop[0].Status.Enrolled = true;
                            _SP_RAMGlobale.Loops[0].Loop[1].Status.Enabled = true;
                            _SP_RAMGlobale.Loops[0].Loop[1].Status.Enrolled = true;


                            lblMsg_3_1.Text = StringheFunct.CercaStringa(20003,
                                                                         _DatiGlobali.StringheGlobali,
                                                                         119, true) + " - " + strWITH;
                            lblMsg_3_1.Refresh();

                            lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                            _DatiGlobali.StringheGlobali,
                                                            120, true) + " 1";

                            lblMsg_3_2.Refresh();


                            // Loop index 0 is shown as loop 1, and index 1 as loop 2.
                            cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, 0, _SP_RAMGlobale.LoggerFilters[0].nodeinfo_address, 0, 1, 255, pwd);

                            lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                _DatiGlobali.StringheGlobali,
                                                120, true) + " 2";

                            lblMsg_3_2.Refresh();
                            cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, 0, _SP_RAMGlobale.LoggerFilters[0].nodeinfo_address, 1, 1, 255, pwd);
                            byte bPresenza = 0;
                            if ((bPresenza != 255))
                            {
                                for (byte u3 = 1; u3 < 9; u3++)
                                {
                                    bPresenza = cmd.LeggiPresenzaRepeater(0, u3);
                                }
                            }
                            bPresenza = 0;
                            if ((bPresenza != 255))
                            {
                                bPresenza = cmd.LeggiPresenzaSchedaIO(0);
                            }
                            bPresenza = 0;
                            if ((bPresenza != 255) && (bPresenza != 255))
                            {
                                // Loops are probed in pairs: u4 values 0, 1 and 2 check loop
                                // indexes 2/3, 4/5 and 6/7. A result of 1 enables the loop and
                                // reads it. The displayed number is index+1, so u4 = 0 shows loops
                                // 3 and 4.
                                for (byte u4 = 0; u4 < 3; u4++)
                                {
                                    bPresenza = cmd.LeggiPresenzaLoop(0, System.Convert.ToByte((u4 * 2) + 2), pwd);
                                    byte bPresenza2 = cmd.LeggiPresenzaLoop(0, System.Convert.ToByte((u4 * 2) + 3), pwd);
                                    if (bPresenza == 1)
                                    {
                                        _SP_RAMGlobale.Loops[0].Loop[2 * (u4 + 1)].Status.Enabled = true;
                                        _SP_RAMGlobale.Loops[0].Loop[2 * (u4 + 1)].Status.Enrolled = true;
                                        lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                        _DatiGlobali.StringheGlobali,
                                                        120, true) + " " + System.Convert.ToString((2 * (u4 + 1)) + 1);
                                        lblMsg_3_2.Refresh();
                                        cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, 0, _SP_RAMGlobale.LoggerFilters[0].nodeinfo_address, System.Convert.ToByte(2 * (u4 + 1)), 1, 255, pwd);
                                    }
                                    if (bPresenza2 == 1)
                                    {
                                        _SP_RAMGlobale.Loops[0].Loop[2 * (u4 + 1) + 1].Status.Enabled = true;
                                        _SP_RAMGlobale.Loops[0].Loop[2 * (u4 + 1) + 1].Status.Enrolled = true;
                                        lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                        _DatiGlobali.StringheGlobali,
                                                        120, true) + " " + System.Convert.ToString((2 * (u4 + 1)) + 2);
                                        lblMsg_3_2.Refresh();
                                        cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, 0, _SP_RAMGlobale.LoggerFilters[0].nodeinfo_address, System.Convert.ToByte((2 * (u4 + 1)) + 1), 1, 255, pwd);
                                    }
                                }
                            }
                            // Ends the session at address 0; the common code after the branches
                            // then ends it again and closes the link.
                            cmd.finish_com_rw(0, 0, false);
                        }
                        else
                        {
                            progressBar1.Value += 1;
                            progressBar1.Refresh();
                            cmd.finish_com_rw(0, 0, false);

                            byte DevicePresenti = 0;
                            int Pannelli_Attivi_Viewed = 0;

                            for (byte i = 0; i < 30; i++)
                            {
                                Pannelli_Attivi_Viewed = Pannelli_Attivi_Viewed + (general_SmartLoop.IsBitSet32(_SP_RAMGlobale.ConfigurazionePannelli[0].panel_viewed, i) ? 1 : 0);
                            }
                            // Slots are packed: DevicePresenti grows only for panels that pass the
                            // mask test. With bits 0 and 2 usable, node 1 goes to slot 0 and node
                            // 3 to slot 1. The same index selects FirmaHardware,
                            // ConfigurazionePannelli, Loops and LoggerFilters.
                            for (byte i = 0; i < 30; i++)
                            {
                                if ((general_SmartLoop.IsBitSet32(_SP_RAMGlobale.ConfigurazionePannelli[0].panel_viewed, i) == true) && (general_SmartLoop.IsBitSet32(_SP_RAMGlobale.ConfigurazionePannelli[0].panel_netfault, i) == false))
                                {
                                    _SP_RAMGlobale.LoggerFilters[DevicePresenti].nodeinfo_address = System.Convert.ToByte(i + 1);
                                    // If any node rejects the handshake, the method closes the
                                    // link and returns, so no export or import runs and nothing
                                    // stored changes.
                                    iErr = cmd.init_com_rw(System.Convert.ToByte(i + 1), 255, 0, false, ref strPannelloNodo, ref pwd);
                                    if (!general_SmartLoop.err_manager(iErr, System.Convert.ToByte(i + 1), ref _DatiGlobali, ref strPannello))
                                    {
                                        cmd.close();
                                        return;
                                    }

                                    //Legge firma
                                    if (cmd.LeggiReleaseFirmware(ref _SP_RAMGlobale.FirmaHardware[DevicePresenti], System.Convert.ToByte(i + 1)) == 0)
                                    {
                                        // The description and loops are read only when the
                                        // firmware read returned 0. Either way, finish_com_rw runs
                                        // for the node and DevicePresenti advances.
                                        cmd.LeggiDescrizioneCentrale(ref _SP_RAMGlobale, DevicePresenti, System.Convert.ToByte(i + 1));
                                        string strWITH = "";
                                        if (_SP_RAMGlobale.ConfigurazionePannelli[DevicePresenti].Label != "")
                                        {
                                            strWITH = _SP_RAMGlobale.LoggerFilters[DevicePresenti].nodeinfo_address.ToString().PadLeft(2, '0') + " " + _SP_RAMGlobale.ConfigurazionePannelli[DevicePresenti].Label;
                                            strWITH = strWITH.Trim();

                                        }

                                        _SP_RAMGlobale.ConfigurazionePannelli[DevicePresenti].IsPresente = true;
                                        _SP_RAMGlobale.Loops[DevicePresenti].Loop[0].Status.Enabled = true;
                                        _SP_RAMGlobale.Loops[DevicePresenti].Loop[0].Status.Enrolled = true;
                                        _SP_RAMGlobale.Loops[DevicePresenti].Loop[1].Status.Enabled = true;
                                        _SP_RAMGlobale.Loops[DevicePresenti].Loop[1].Status.Enrolled = true;

                                        lblMsg_3_1.Text = StringheFunct.CercaStringa(20003,
                                                                         _DatiGlobali.StringheGlobali,
                                                                         119, true) + " - " + strWITH;
                                        lblMsg_3_1.Refresh();

                                        lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                                        _DatiGlobali.StringheGlobali,
                                                                        120, true) + " 1";

                                        lblMsg_3_2.Refresh();
                                        cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, DevicePresenti, _SP_RAMGlobale.LoggerFilters[DevicePresenti].nodeinfo_address, 0, 1, 255, pwd);
                                        lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                        _DatiGlobali.StringheGlobali,
                                                        120, true) + " 2";

                                        lblMsg_3_2.Refresh();
                                        cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, DevicePresenti, _SP_RAMGlobale.LoggerFilters[DevicePresenti].nodeinfo_address, 1, 1, 255, pwd);
                                        byte bPresenza = 0;
                                        if ((bPresenza != 255))
                                        {
                                            for (byte u5 = 1; u5 < 9; u5++)
                                            {
                                                bPresenza = cmd.LeggiPresenzaRepeater(System.Convert.ToByte(i + 1), u5);
                                            }
                                        }
                                        bPresenza = 0;
                                        if ((bPresenza != 255))
                                        {
                                            bPresenza = cmd.LeggiPresenzaSchedaIO(System.Convert.ToByte(i + 1));
                                        }
                                        bPresenza = 0;
                                        if ((bPresenza != 255))
                                        {
                                            // The same pair scan as in the single-panel branch,
                                            // addressed to node i+1 and stored in slot
                                            // DevicePresenti.
                                            for (byte u6 = 0; u6 < 3; u6++)
                                            {
                                                bPresenza = cmd.LeggiPresenzaLoop(System.Convert.ToByte(i + 1), System.Convert.ToByte((u6 * 2) + 2), pwd);
                                                byte bPresenza2 = cmd.LeggiPresenzaLoop(System.Convert.ToByte(i + 1), System.Convert.ToByte((u6 * 2) + 3), pwd);
                                                if (bPresenza == 1)
                                                {
                                                    _SP_RAMGlobale.Loops[DevicePresenti].Loop[2 * (u6 + 1)].Status.Enrolled = true;
                                                    _SP_RAMGlobale.Loops[DevicePresenti].Loop[2 * (u6 + 1)].Status.Enabled = true;
                                                    lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                                _DatiGlobali.StringheGlobali,
                                                                120, true) + " " + System.Convert.ToString((2 * (u6 + 1)) + 1);
                                                    lblMsg_3_2.Refresh();

                                                    cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, DevicePresenti, _SP_RAMGlobale.LoggerFilters[DevicePresenti].nodeinfo_address, System.Convert.ToByte((2 * (u6 + 1))), 1, 255, pwd);
                                                }
                                                if (bPresenza2 == 1)
                                                {
                                                    _SP_RAMGlobale.Loops[DevicePresenti].Loop[2 * (u6 + 1) + 1].Status.Enrolled = true;
                                                    _SP_RAMGlobale.Loops[DevicePresenti].Loop[2 * (u6 + 1) + 1].Status.Enabled = true;
                                                    lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                                    _DatiGlobali.StringheGlobali,
                                                                    120, true) + " " + System.Convert.ToString((2 * (u6 + 1)) + 2);
                                                    lblMsg_3_2.Refresh();

                                                    cmd.LeggiLoopsGenerale(ref _SP_RAMGlobale, DevicePresenti, _SP_RAMGlobale.LoggerFilters[DevicePresenti].nodeinfo_address, System.Convert.ToByte((2 * (u6 + 1)) + 1), 1, 255, pwd);
                                                }
                                            }
                                        }
                                    }
                                    // Each node's session is ended before the next node is
                                    // contacted.
                                    cmd.finish_com_rw(System.Convert.ToByte(i + 1), 0, false);
                                    DevicePresenti = System.Convert.ToByte(DevicePresenti + 1);
                                }
                            }
                        }
                        // Ends the address-0 session and closes the link before the export, which
                        // works from the RAM image.
                        cmd.finish_com_rw(0, 0, false);
                        cmd.close();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        // Mappa della rete non letta: niente import, che svuoterebbe la rete.
                        cmd.close();
                        return;
                    }
                }

                progressBar2.Visible = false;

                lblMsg_3_2.Text = StringheFunct.CercaStringa(20003,
                                                     _DatiGlobali.StringheGlobali,
                                                     113, true);
                lblMsg_3_2.Refresh();

                progressBar1.Value += 1;
                progressBar1.Refresh();

                // Receives the whole RAM image and fills up to 30 FileApp entries.
                // ElaboraFileImport_SmartLook then rewrites the network's panel and row records
                // from them.
                cmd.ExportCentrale(ref FileAppoggio, _SP_RAMGlobale, ref progressBar2, _DatiGlobali.StringheGlobali);

                progressBar1.Value += 1;
                progressBar1.Refresh();

                ElaboraFileImport_SmartLook(FileAppoggio);

                progressBar1.Value += 1;
                progressBar1.Refresh();

                progressBar1.Visible = false;

                lblMsg_3_1.Visible = false;
                lblMsg_3_2.Visible = false;

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Prepares the SmartLoop link with the same type-port parsing as the SmartLine check,
        /// creates and initialises _SP_RAMGlobale, resets _SwData, and then does a handshake at
        /// address 0. On success, the text shows strings 116 and 121 followed by pwd in
        /// parentheses, and Next stays enabled. On a rejected handshake, Next is disabled.
        /// </summary>
        private void EseguiControlloConnessione_SmartLoop()
        {
            try
            {
                general_SmartLoop cmd1 = new general_SmartLoop();
                DatiSeriale = new globaldatatype.SerialTCPSettings();
                Comm_SmartLoop cmd2;

                int iErr = 0;
                string pwd = "";
                string strPannello = "";
                string[] StrAppoggio;
                string Porta = "";
                string TipoConn = "";

                StrAppoggio = _TipoConnessione.Split(System.Convert.ToChar("-"));
                if (StrAppoggio.Length == 2)
                {
                    TipoConn = StrAppoggio[0].Trim();
                    Porta = StrAppoggio[1].Trim();

                }
                else
                {
                    TipoConn = "0";
                    Porta = "COM1";
                }

                // Recreated on every visit to page 2, so values from an earlier run never reach
                // page 3.
                _SP_RAMGlobale = new general_SmartLoop.Tag_RAM_Globale() { };

                DatiSeriale.TipoComm = System.Convert.ToInt32(TipoConn);
                DatiSeriale.SerialeLocale.NumPorta = Porta;
                DatiSeriale.MaxTent = 3;
                DatiSeriale.LenFrame = 64;
                DatiSeriale.IPAddress = Porta;
                DatiSeriale.TimeOut = 10000;

                cmd1.InizializzaRAMGlobale(ref _SP_RAMGlobale, ref _DatiGlobali.StringheGlobali, 2, 0);
                inizializzaSwData(ref _SwData);

                cmd2 = new Comm_SmartLoop(_SP_RAMGlobale);
                lblMsg_2_2.Visible = true;

                if (cmd2.open(DatiSeriale, _DatiGlobali.StringheGlobali) != -1)
                {
                    // pwd is passed for both ref arguments, so it holds whichever value
                    // init_com_rw writes last, and that value appears in the status text.
                    iErr = cmd2.init_com_rw(0, 255, 0, false, ref pwd, ref pwd);
                    if (general_SmartLoop.err_manager(iErr, 0, ref _DatiGlobali, ref strPannello))
                    {
                        lblMsg_2_1.Visible = false;

                        lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                                     _DatiGlobali.StringheGlobali,
                                                                     116, true)
                                                                   + ": " +
                                                                   StringheFunct.CercaStringa(20003,
                                                                     _DatiGlobali.StringheGlobali,
                                                                     121, true)
                                                                   + "  (" + pwd + ")";
                        lblMsg_2_2.Refresh();

                        btnPrev.Enabled = true;
                        btnNext.Enabled = true;
                        btnAnnulla.Enabled = true;
                        btnFine.Visible = false;
                    }
                    else
                    {
                        lblMsg_2_1.Visible = false;

                        lblMsg_2_2.Text = strPannello;

                        lblMsg_2_2.Refresh();

                        lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                                     _DatiGlobali.StringheGlobali,
                                                                     115, true);

                        lblMsg_2_3.Refresh();

                        btnPrev.Enabled = true;
                        btnNext.Enabled = false;
                        btnAnnulla.Enabled = true;
                        btnFine.Visible = false;

                        cmd2.close();
                        return;
                    }
                }
                // Reached both on success and when open returned -1; the failure branch closes the
                // link itself before returning.
                cmd2.close();
                cmd2 = null;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        #endregion

        /// <summary>
        /// Dispatch for page 3. A _TipoCentrale other than "1", "4", "5", "6" or "7" does nothing,
        /// and Fine still appears.
        /// </summary>
        private void EseguiElaborazione()
        {
            switch (_TipoCentrale)
            {
                case "1": //SMARTLOOP
                    EseguiElaborazione_SmartLoop();
                    break;
                case "4": //SMARTLINE
                    EseguiElaborazione_SmartLine();
                    break;
                case "5":
                case "6":
                case "7":
                    EseguiElaborazione_SmartLiving();
                    break;
            }
        }

        /// <summary>
        /// Quick reachability probe that runs before the SmartLoop handshake. Only connection type
        /// "1" is probed: a TcpClient connects to the host and port taken from the part after the
        /// hyphen, then closes. Every other type counts as reachable. On failure, the method writes
        /// strings 118 and 115, disables Next and returns false, and the caller then skips the
        /// handshake.
        /// </summary>
        private bool TestConnessione_SmartLoop()
        {
            string[] StrAppoggio;
            string Porta = "";
            string IP = "";
            string TipoConn = "";
            int PortaTCP = 0;
            bool blnAnswer = false;

            StrAppoggio = _TipoConnessione.Split(System.Convert.ToChar("-"));

            if (StrAppoggio.Length == 2)
            {
                TipoConn = StrAppoggio[0].Trim();
                Porta = StrAppoggio[1].Trim();

            }
            else
            {
                TipoConn = "0";
                Porta = "COM1";

            }

            // The part after the hyphen may carry a port after a colon. "1-host:6000" gives IP
            // "host" and port 6000, while "1-host" gives port 5002.
            StrAppoggio = Porta.Split(System.Convert.ToChar(":"));
            if (StrAppoggio.Length > 1)
            {
                IP = StrAppoggio[0].Trim();
                PortaTCP = System.Convert.ToInt32(StrAppoggio[1].Trim());
            }
            else
            {
                IP = StrAppoggio[0].Trim();
                PortaTCP = 5002;
            }

            try
            {
                switch (TipoConn)
                {
                    case "1":
                        System.Net.Sockets.TcpClient TCPSocketApp;

                        TCPSocketApp = new System.Net.Sockets.TcpClient(IP, PortaTCP);
                        blnAnswer = true;
                        TCPSocketApp.Close();

                        break;
                    default:
                        blnAnswer = true;

                        break;
                }
            }
            catch
            {
                blnAnswer = false;
            }

            if (blnAnswer == false)
            {
                lblMsg_2_1.Visible = false;
                lblMsg_2_2.Visible = true;

                lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             118, true);

                lblMsg_2_2.Refresh();

                lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             115, true);

                lblMsg_2_3.Refresh();

                btnPrev.Enabled = true;
                btnNext.Enabled = false;
                btnAnnulla.Enabled = true;
                btnFine.Visible = false;

            }
            return blnAnswer;
        }

        /// <summary>
        /// Works like the SmartLoop probe, with a default port of 5005, but it tries up to three
        /// times. Each attempt waits 500 ms, connects, waits another 500 ms and closes. Example:
        /// three refused attempts block the UI thread for 1.5 s of sleep plus the connect time.
        /// </summary>
        private bool TestConnessione_SmartLine()
        {
            string[] StrAppoggio;
            string Porta = "";
            string IP = "";
            string TipoConn = "";
            int PortaTCP = 0;
            bool blnAnswer = false;
            System.Net.Sockets.TcpClient TCPSocketApp;
            byte idxProva = 0;

            StrAppoggio = _TipoConnessione.Split(System.Convert.ToChar("-"));

            if (StrAppoggio.Length == 2)
            {
                TipoConn = StrAppoggio[0].Trim();
                Porta = StrAppoggio[1].Trim();

            }
            else
            {
                TipoConn = "0";
                Porta = "COM1";

            }

            StrAppoggio = Porta.Split(System.Convert.ToChar(":"));
            if (StrAppoggio.Length > 1)
            {
                IP = StrAppoggio[0].Trim();
                PortaTCP = System.Convert.ToInt32(StrAppoggio[1].Trim());
            }
            else
            {
                IP = StrAppoggio[0].Trim();
                PortaTCP = 5005;
            }

            try
            {
                switch (TipoConn)
                {
                    case "1":
                        // The loop stops on the first success or once idxProva reaches 3; only
                        // failed attempts increment the counter.
                        while (idxProva < 3 && blnAnswer == false)
                        {
                            System.Threading.Thread.Sleep(500);
                            try
                            {
                                TCPSocketApp = new System.Net.Sockets.TcpClient(IP, PortaTCP);
                                System.Threading.Thread.Sleep(500);
                                TCPSocketApp.Close();
                                TCPSocketApp = null;
                                blnAnswer = true;

                            }
                            catch
                            {
                                idxProva = System.Convert.ToByte(idxProva + 1);
                                TCPSocketApp = null;
                                blnAnswer = false;
                            }

                        }
                        break;
                    default:
                        blnAnswer = true;

                        break;
                }
            }
            catch
            {
                blnAnswer = false;
            }

            if (blnAnswer == false)
            {
                lblMsg_2_1.Visible = false;
                lblMsg_2_2.Visible = true;

                lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             118, true);

                lblMsg_2_2.Refresh();

                lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             115, true);

                lblMsg_2_3.Refresh();

                btnPrev.Enabled = true;
                btnNext.Enabled = false;
                btnAnnulla.Enabled = true;
                btnFine.Visible = false;

            }
            return blnAnswer;
        }

        /// <summary>
        /// Delegates to Comm_SmartLiving.TestConnection with the whole _TipoConnessione and _Pass,
        /// then shows the same failure text as the other probes.
        /// </summary>
        private bool TestConnessione_SmartLiving()
        {
            Comm_SmartLiving cmd = new Comm_SmartLiving();
            bool blnAnswer = false;

            blnAnswer = cmd.TestConnection(_TipoConnessione, _Pass);

            if (blnAnswer == false)
            {
                lblMsg_2_1.Visible = false;
                lblMsg_2_2.Visible = true;

                lblMsg_2_2.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             118, true);

                lblMsg_2_2.Refresh();

                lblMsg_2_3.Text = StringheFunct.CercaStringa(20003,
                                                             _DatiGlobali.StringheGlobali,
                                                             115, true);
                lblMsg_2_3.Refresh();

                btnPrev.Enabled = true;
                btnNext.Enabled = false;
                btnAnnulla.Enabled = true;
                btnFine.Visible = false;

            }
            return blnAnswer;
        }

        /// <summary>
        /// Dispatch for page 2. For each known type, a probe runs first, and the session check runs
        /// only if the probe passed. Other types leave the page as Wizard_Page set it, with Next
        /// enabled.
        /// </summary>
        private void EseguiControlloConnessione()
        {
            switch (_TipoCentrale)
            {
                case "1": //SMARTLOOP
                    if ((TestConnessione_SmartLoop() == false))
                    {
                        return;
                    }
                    EseguiControlloConnessione_SmartLoop();

                    break;
                case "4": //SMARTLINE
                    if ((TestConnessione_SmartLine() == false))
                    {
                        return;
                    }
                    EseguiControlloConnessione_SmartLine();                 

                    break;
                case "5":
                case "6":
                case "7":
                    if ((TestConnessione_SmartLiving() == false))
                    {
                        return;
                    }
                    EseguiControlloConnessione_SmartLiving();                    

                    break;
            }
        }
    }
}
