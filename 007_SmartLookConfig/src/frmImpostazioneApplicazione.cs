/*
 * Shows a settings page where the user picks the application language from a grid and sets a
 * network startup delay. On load, the form applies localized captions and lays the title over the
 * banner. It then fills the grid from ClassAnagraficaLingue, activates the row for the current
 * language and reads the stored delay through ClassSettings. Activating a row enables the change
 * button only for a language other than the current one. The two buttons save the chosen language
 * or the delay, and a language change also reloads the main form's language and this form's
 * captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SmartLookConfig
{
    public partial class frmImpostazioneApplicazione : Form
    {
        /// <summary>
        /// Supplies StringheGlobali for the captions and indice_lingua, which is compared as a
        /// string with the grid's Indice column.
        /// </summary>
        globaldatatype _DatiGlobali;

        /// <summary>
        /// Main form, asked to reload its language file and captions after a language change.
        /// </summary>
        frmMain _MyFrmMain = null;

        public frmImpostazioneApplicazione(globaldatatype DatiGlobali, frmMain MyFrmMain)
        {
            InitializeComponent();

            _DatiGlobali = DatiGlobali;
            this._MyFrmMain = MyFrmMain;
        }


        /// <summary>
        /// La proprietà "CaricaLingua" viene utilizzata per caricare le stringhe in lingua all'interno dell'applicazione.
        /// </summary>
        public void CaricaLingua()
        {
            //Titolo
            lblImpostazioniApplicazione.Text = StringheFunct.CercaStringa(20020, _DatiGlobali.StringheGlobali, 100, true);

            lblLingua.Text = StringheFunct.CercaStringa(20020, _DatiGlobali.StringheGlobali, 101, true);
            
            ugLingue.DisplayLayout.Bands[0].Columns["Descrizione"].Header.Caption = StringheFunct.CercaStringa(20020, _DatiGlobali.StringheGlobali, 102, true);
            btnCambiaLingua.Text = StringheFunct.CercaStringa(20020, _DatiGlobali.StringheGlobali, 103, true);

            //***********************************************************************************/
            //Pagina: Impostazioni/Impostazioni applicazione/Startup delay
            grbStartupDelay.Text = StringheFunct.CercaStringa(20026, _DatiGlobali.StringheGlobali, 102, true);
            lblStartupDelay.Text = StringheFunct.CercaStringa(20026, _DatiGlobali.StringheGlobali, 103, true);
            lblUDMStartupDelay.Text = StringheFunct.CercaStringa(20026, _DatiGlobali.StringheGlobali, 104, true);
            // Reuses section 20020 id 103, the same string as the language button, not an entry
            // from section 20026.
            btnCambiaStartupDelay.Text = StringheFunct.CercaStringa(20020, _DatiGlobali.StringheGlobali, 103, true);
            //***********************************************************************************/
        }

        /// <summary>
        /// Metodo che carica le impostazioni dell'applicazione
        /// </summary>
        private void frmImpostazioneApplicazione_Load(object sender, EventArgs e)
        {
            ClassSettings MyClassSettings = new ClassSettings();
            int iValoreProtocolloRealtoWarm = 0;

            CaricaLingua();

            lblImpostazioniApplicazione.BackColor = Color.Transparent;
            // A Transparent label paints its parent's background, so making the banner the parent
            // lets the image show through; Location (6,36) is now relative to the 74-pixel-high
            // banner.
            lblImpostazioniApplicazione.Parent = this.pbBanner;

            // Must fill the grid before the loop below scans its rows.
            CaricaListaLingue();

            for (int i = 0; i < ugLingue.Rows.Count; i++)
            {
                // If no row matches, no row is activated and the change button keeps its designer
                // state.
                if (ugLingue.Rows[i].Cells["Indice"].Value.ToString() == _DatiGlobali.indice_lingua)
                {
                    // Activating this row lets ugLingue_AfterRowActivate see the current language,
                    // which disables the change button.
                    ugLingue.ActiveRow = ugLingue.Rows[i];
                    break;
                }
            }

            //Startup
            //Settings
            bool bRetSettings = MyClassSettings.Carica();

            if (bRetSettings == true)
            {

                try
                {
                    // Reads Field3 of the first settings row; text that is not an integer falls to
                    // the catch, which uses 5.
                    iValoreProtocolloRealtoWarm = Convert.ToInt32(MyClassSettings.Settings.Tables[0].Rows[0]["Field3"].ToString());
                }
                catch
                {
                    iValoreProtocolloRealtoWarm = 5;

                }

            }

            // Zero covers a failed Carica as well as a stored 0; 5 equals nudStartupDelay.Minimum.
            if ( iValoreProtocolloRealtoWarm == 0)
                iValoreProtocolloRealtoWarm = 5;

            try
            {
                // The control accepts 5 to 60: stored "30" gives 30, while "90" throws and the
                // catch sets 5.
                nudStartupDelay.Value = Convert.ToInt32(iValoreProtocolloRealtoWarm);
            }
            catch
            {
                //Setta il valore minimo
                nudStartupDelay.Value = nudStartupDelay.Minimum;
            }


            MyClassSettings = null;
        }

        /// <summary>
        /// Metodo che carica le lingue disponibili all'inteno del GRID
        /// </summary>
        private void CaricaListaLingue()
        {
            try
            {
                ClassAnagraficaLingue MyAnagraficaLingue = new ClassAnagraficaLingue();
                Object[] row;
                Boolean bRetAnag = false;

                // The grid is hidden in the designer and shown only once it is filled.
                ugLingue.Visible = true;
                // Clearing first stops a repeated call from duplicating rows.
                udLingue.Rows.Clear();

                bRetAnag = MyAnagraficaLingue.Carica("");

                if (bRetAnag == true)
                {
                    for (int i = 0; i < MyAnagraficaLingue.AnagraficaLingue.Tables[0].Rows.Count; i++)
                    {
                        // Values follow udLingue's column order: Img, IDLingua, Descrizione,
                        // Indice. IndiceImage picks a flag from imageList1, which holds images 0
                        // to 18.
                        row = new Object[4] { imageList1.Images[Convert.ToInt32(MyAnagraficaLingue.AnagraficaLingue.Tables[0].Rows[i]["IndiceImage"])], MyAnagraficaLingue.AnagraficaLingue.Tables[0].Rows[i]["IDLingua"].ToString(), MyAnagraficaLingue.AnagraficaLingue.Tables[0].Rows[i]["Descrizione"].ToString(), MyAnagraficaLingue.AnagraficaLingue.Tables[0].Rows[i]["IndiceLingua"].ToString() };
                        udLingue.Rows.Add(row);
                    }
                }

                MyAnagraficaLingue = null;
            }
            catch (Exception ex)
            {
                // An exception, such as an image index outside imageList1, stops the fill; rows
                // added before it stay in the grid.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Metodo che abilita o disabilita il tasto a secondo della selezione
        /// </summary>
        private void ugLingue_AfterRowActivate(object sender, EventArgs e)
        {
            if (_DatiGlobali.indice_lingua == ugLingue.ActiveRow.Cells["Indice"].Value.ToString())
            {
                btnCambiaLingua.Enabled = false;
            }
            else
            {
                btnCambiaLingua.Enabled = true;
            }
        }

        /// <summary>
        /// Metodo che cambia la lingua
        /// </summary>
        private void btnCambiaLingua_Click(object sender, EventArgs e)
        {
            String idlingua = ugLingue.ActiveRow.Cells["IDLingua"].Value.ToString();
            String indicelingua = ugLingue.ActiveRow.Cells["Indice"].Value.ToString();
            ClassAnagraficaLingue MyAnagraficaLingue = new ClassAnagraficaLingue();

            // Saves the choice first, then the main form reloads its language file before its
            // captions, and this form's captions are refreshed last.
            MyAnagraficaLingue.Impostalingua(idlingua, indicelingua);

            _MyFrmMain.CaricaFileLingua();
            _MyFrmMain.CaricaLingua();

            CaricaLingua();
        }

        /// <summary>
        /// Metodo che imposta lo startup delay
        /// </summary>
        private void btnCambiaStartupDelay_Click(object sender, EventArgs e)
        {
            // The value is always within 5 to 60 because of the control's limits, e.g. 15 becomes
            // "15".
            String sStartupDelay = nudStartupDelay.Value.ToString();
            ClassSettings MyClassSettings = new ClassSettings();

            MyClassSettings.ImpostaStartupDelay(sStartupDelay);

            MyClassSettings = null;
        }

    }
}
