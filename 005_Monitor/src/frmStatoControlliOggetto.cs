/*
 * Shows a live status window for one object. On load, ImpostaTipoControlli reads the object's
 * template rows and, for each distinct control group, adds an icon, a caption and a value label.
 * It also fills _dsTipoControlli with the group codes. A timer then calls AggiornaValoreControlli,
 * which reads each group's current value from the shared state dictionary and updates the matching
 * label text and icon. The two methods are linked only by control names built from GRPCTR, so
 * _dsTipoControlli must exist before the first tick.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Monitor
{
    public partial class frmStatoControlliOggetto : System.Windows.Forms.Form
    {
        private int _IDOggetto = 0;
        private DataSet _dsOggettiTemplate;
        private DataSet _dsTemplateControlli;
        /// <summary>
        /// Holds the caller's dictionary object, so each refresh reads whatever values the caller
        /// has stored in it since. Keys have the form "IDOggetto#GRPCTR".
        /// </summary>
        private Dictionary<string, string> _StateMonitor;
        /// <summary>
        /// One-column table of the GRPCTR codes on display, one row per group; it is null until
        /// ImpostaTipoControlli runs.
        /// </summary>
        private DataSet _dsTipoControlli;

        public globaldatatype _DatiGlobali;

        /// <summary>
        /// Only stores its arguments; no data is read and no controls are built until Load.
        /// </summary>
        public frmStatoControlliOggetto(int IDOggetto, DataSet dsOggettiTemplate, DataSet dsTemplateControlli, ref Dictionary<string, string> StateMonitor, globaldatatype DatiGlobali)
        {
            InitializeComponent();
            this._IDOggetto = IDOggetto;
            this._dsOggettiTemplate = dsOggettiTemplate;
            this._dsTemplateControlli = dsTemplateControlli;
            this._StateMonitor = StateMonitor;
            this._DatiGlobali = DatiGlobali;
        }

        private void AggiornaValoreControlli()
        {
            try
            {
                DataRow[] drRows, dr;
                string StringaRilevamento = "";
                string DescrStato = "";

                drRows = _dsOggettiTemplate.Tables[0].Select("IDOggetto=" + _IDOggetto);
                if (drRows.Length > 0)
                {
                    string IDTemplate = drRows[0]["Oggetti.IDTemplate"].ToString();
                    if (_dsTipoControlli.Tables[0].Rows.Count > 0)
                    {
                        for (Int32 c = 0; c < _dsTipoControlli.Tables[0].Rows.Count; c++)
                        {
                            // For example, object 12 and group 3 give the key "12#3".
                            string Stato = _IDOggetto.ToString() + "#" + _dsTipoControlli.Tables[0].Rows[c]["IDTipoCtr"].ToString();
                            if(_StateMonitor.ContainsKey(Stato))
                            {
                                StringaRilevamento =_StateMonitor[Stato];
                            }
                            else
                            {
                                // A group with no entry in the dictionary is treated as value "0",
                                // which shows the first (ok) icon below.
                                StringaRilevamento = "0";
                            }
                            DescrStato = "";
                            // Finds the template row for this template, group and current value to
                            // get its short status description; single quotes are doubled so the
                            // value is a valid filter string literal.
                            dr = _dsTemplateControlli.Tables[0].Select("IDTemplate=" + IDTemplate + "AND GRPCTR=" + _dsTipoControlli.Tables[0].Rows[c]["IDTipoCtr"].ToString() + " AND CONTROLLO='" + (StringaRilevamento ?? "").Replace("'", "''") + "'");
                            if (dr.Length > 0)
                            {
                                DescrStato = dr[0]["GRUPPOTEMPLATECONTROLLI.DescrizioneBreve"].ToString();
                            }
                            // Looks up, among the form's direct children only, the value label
                            // named after the group code in ImpostaTipoControlli.
                            Label Stato1 = (Label)this.Controls.Find(_dsTipoControlli.Tables[0].Rows[c]["IDTipoCtr"].ToString(), false)[0];
                            if (Stato1 != null)
                            {
                                Stato1.AutoSize = true;
                                Stato1.Text = DescrStato;
                            }

                            PictureBox Stato2 = (PictureBox)this.Controls.Find("PB_" + _dsTipoControlli.Tables[0].Rows[c]["IDTipoCtr"].ToString(),false)[0];
                            if (Stato2 != null)
                            {
                                // Value "0" shows image 1 (key "button_okì2.PNG"); any other value
                                // shows image 2 (key "danger.bmp").
                                if (StringaRilevamento == "0")
                                {
                                    Stato2.Image = imageList1.Images[1];
                                }
                                else
                                {
                                    Stato2.Image = imageList1.Images[2];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stops the timer while the modal message box is open, so ticks cannot stack more
                // error boxes. It restarts only if it had been running and the form still exists.
                bool TimerAttivo = timer1.Enabled;
                timer1.Stop();
                MessageBox.Show(ex.Message);
                if (TimerAttivo && !this.IsDisposed)
                {
                    timer1.Start();
                }
            }
        }

        private void ImpostaTipoControlli()
        {
            try
            {
                DataRow[] drOggetti = _dsOggettiTemplate.Tables[0].Select("IDOggetto=" + _IDOggetto);

                // A fresh table on each call keeps groups from an earlier build from being
                // refreshed again.
                _dsTipoControlli = new DataSet();
                _dsTipoControlli.Tables.Add();
                _dsTipoControlli.Tables[0].Columns.Add("IDTipoCtr");

                foreach (var c in Controls)
                {
                    ((Control)c).Dispose();
                }
                Controls.Clear();

                if (drOggetti.Length > 0)
                {
                    string IDTemplate = drOggetti[0]["Oggetti.IDTemplate"].ToString();
                    this.Text = drOggetti[0]["Descrizione"].ToString() ;
                    // Rows are sorted by IDGruppoControllo so rows of the same group are adjacent;
                    // the comparison with the previous group below then creates one row of
                    // controls per group.
                    DataRow[] drTemplateControlli = _dsTemplateControlli.Tables[0].Select("IDTemplate=" + IDTemplate,"IDGruppoControllo");

                    string PrecIDGruppoControllo = "";
                    int k = 1;
                    for (int j = 0; j < drTemplateControlli.Length; j++)
                    {
                        if (PrecIDGruppoControllo != drTemplateControlli[j]["IDGruppoControllo"].ToString())
                        {
                            PictureBox Stato2 = new PictureBox();
                            Stato2.Height = 20;
                            Stato2.Width = 20;
                            // The "PB_" + GRPCTR name is how AggiornaValoreControlli finds this
                            // icon again.
                            Stato2.Name = "PB_" + drTemplateControlli[j]["GRPCTR"].ToString();
                            Stato2.Left = 10;
                            // Rows are placed 30 px apart: k=1 gives Top 30, k=2 gives Top 60.
                            Stato2.Top = 30 * k;
                            Controls.Add(Stato2);

                            Label Stato3 = new Label();
                            Stato3.Text = drTemplateControlli[j]["GRUPPOCONTROLLI.DescrizioneBreve"].ToString();
                            Stato3.Left = 30;
                            Stato3.Top = 30 * k;
                            Stato3.Width = 150;
                            Controls.Add(Stato3);

                            Label Stato = new Label();
                            Stato.Text = "";
                            Stato.Left = 180;
                            Stato.Top = 30 * k;
                            Stato.Name = drTemplateControlli[j]["GRPCTR"].ToString();
                            Controls.Add(Stato);
                            // Registers the group so each timer tick refreshes it.
                            _dsTipoControlli.Tables[0].Rows.Add(drTemplateControlli[j]["GRPCTR"].ToString());

                            PrecIDGruppoControllo = drTemplateControlli[j]["IDGruppoControllo"].ToString();
                            k++;
                        }

                    }
                }
                else
                {
                    // The object has no template row, so a global message string is shown and the
                    // form closes.
                    MessageBox.Show(StringheFunct.CercaStringa(10002, _DatiGlobali.StringheGlobali, 100, true));
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void frmStatoControlliOggetto_Load(object sender, EventArgs e)
        {
            ImpostaTipoControlli();
            // Starts after the controls and _dsTipoControlli exist, because every tick depends on
            // them.
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            AggiornaValoreControlli();
        }

        private void frmStatoControlliOggetto_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops ticks during closing so no refresh touches controls while the form is torn
            // down.
            timer1.Stop();
            timer1.Enabled = false;
        }
    }
}
