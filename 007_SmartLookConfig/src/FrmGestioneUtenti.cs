/*
 * Shows a borderless form that lists the configured users in an Infragistics grid and lets the
 * operator add, edit or remove them. On Load the captions are localized through
 * StringheFunct.CercaStringa under section 20011, and the grid is then filled by
 * CaricaListaUtenti, which reloads ClassAnagraficaUtenti into the UltraDataSource. The add,
 * properties and double-click paths open frmSchedaUtente, while remove calls Elimina, all keyed on
 * the Logon cell (index 1), and each then reloads the list. _DatiGlobali carries the string table
 * and is handed on to every detail form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace SmartLookConfig
{
    public class frmGestioneUtenti : Form
    {
        // Dichiarazione delle variabili.
        private globaldatatype _DatiGlobali;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.Label lblGestioneUtenti;
        private System.Windows.Forms.Panel pnlDiagnostica;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugUtenti;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udUtenti;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnProprieta;
        private System.Windows.Forms.Button btnRimuovi;
        private System.Windows.Forms.Button btnAggiungi;

        /// <summary>
        /// Costruttore.
        /// </summary>
        public frmGestioneUtenti(globaldatatype DatiGlobali)
        {
            //
            // Necessario per Progettazione Windows Form.
            //
            this.InitializeComponent();
            //
            // Inserire qui il codice del costruttore.
            //
            _DatiGlobali = DatiGlobali;
        }

        /// <summary>
        /// Carica la lingua in base all'impostazione di sistema.
        /// </summary>
        public void CaricaLingua()
        {
            // String ids 100 to 107 of section 20011 feed this form; the column keys below must
            // match the names created in InitializeComponent.
            lblGestioneUtenti.Text = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 100, true);
            //Label Utenti configurati
            label2.Text = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 101, true);
            //Pulsanti
            btnAggiungi.Text = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 102, true);
            btnProprieta.Text = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 103, true);
            btnRimuovi.Text = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 104, true);
            //Griglia
            ugUtenti.DisplayLayout.Bands[0].Columns["Logon"].Header.Caption = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 105, true);
            ugUtenti.DisplayLayout.Bands[0].Columns["Nome utente"].Header.Caption = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 106, true);
            ugUtenti.DisplayLayout.Bands[0].Columns["Ruolo"].Header.Caption = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 107, true);
        }

        /// <summary>
        /// Wired to this form's Load event, so it runs after InitializeComponent has built the grid
        /// columns that CaricaLingua reads.
        /// </summary>
        private void frmDiagnostica_Load(object sender, EventArgs e)
        {
            CaricaLingua();
            lblGestioneUtenti.BackColor = Color.Transparent;
            // Once the label's parent is the banner, its Location (6,36) is measured inside
            // pbBanner and the transparent background shows the banner image.
            lblGestioneUtenti.Parent = this.pbBanner;
            CaricaListaUtenti();
        }

        /// <summary>
        /// Remembers the active row index, clears the data source and rebuilds one row per user
        /// record, then re-activates the same position. Any exception is shown in a message box.
        /// </summary>
        private void CaricaListaUtenti()
        {
            try
            {
                ClassAnagraficaUtenti objUtenti = new ClassAnagraficaUtenti();
                Boolean status = false;
                object[] m;
                int ActiveRow = -1;
                if (ugUtenti.ActiveRow != null)
                {
                    ActiveRow = ugUtenti.ActiveRow.Index;
                }
                // The grid is hidden in the designer and first shown here.
                ugUtenti.Visible = true;
                udUtenti.Rows.Clear();
                // The rows were already cleared, so if Carica returns false the grid stays empty.
                status = objUtenti.Carica("");
                if (status)
                {
                    for (int i = 0; i < objUtenti.AnagraficaUtenti.Tables[0].Rows.Count; i++)
                    {
                        // The array order must match udUtenti's columns Img, Logon, Nome utente,
                        // Ruolo. Note that data field "Nome" feeds the column "Nome utente".
                        m = new object[4] {imageList1.Images[0],
                            objUtenti.AnagraficaUtenti.Tables[0].Rows[i]["Logon"].ToString(), 
                            objUtenti.AnagraficaUtenti.Tables[0].Rows[i]["Nome"].ToString(),
                            CodificaRuolo(Convert.ToInt32(objUtenti.AnagraficaUtenti.Tables[0].Rows[i]["Ruolo"]))};
                        udUtenti.Rows.Add(m);
                    }
                }
                objUtenti = null;
                //Seleziono la riga da cui proviene il click
                if (ActiveRow != -1 && ugUtenti.Rows.Count > 0 && ugUtenti.Rows.Count > ActiveRow)
                {
                    ugUtenti.ActiveRow = ugUtenti.Rows[ActiveRow];
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Restituisce la descrizione del ruolo.
        /// </summary>
        private string CodificaRuolo(int Ruolo)
        {
            // Maps role code 1 to string 108, 99 to 109 and 100 to 110. Any other code leaves the
            // Ruolo cell blank.
            string retVal = "";
            switch (Ruolo)
            {
                case 1:
                    retVal = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 108, true);
                    break;
                case 99:
                    retVal = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 109, true);
                    break;
                case 100:
                    retVal = StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 110, true);
                    break;
                default:
                    retVal = "";
                    break;
            }
            return retVal;
        }

        private void ugUtenti_AfterRowActivate(object sender, EventArgs e)
        {
            if (ugUtenti.ActiveRow != null)
            {
                // Cells[1] is Logon, and ToUpper makes the match case-insensitive. Visibility
                // changes only when a row activates, so the button stays visible until the first
                // activation.
                if (this.ugUtenti.ActiveRow.Cells[1].Value.ToString().ToUpper() == "ADMIN")
                {
                    btnRimuovi.Visible = false;
                }
                else
                {
                    btnRimuovi.Visible = true;
                }
            }
        }

        private void btnProprieta_Click(object sender, EventArgs e)
        {
            if (ugUtenti.ActiveRow != null)
            {
                // The editor is opened on the active user's logon, and the list is reloaded only
                // when the dialog returns OK.
                frmSchedaUtente scheda = new frmSchedaUtente(_DatiGlobali, this.ugUtenti.ActiveRow.Cells[1].Value.ToString());
                if (scheda.ShowDialog() == DialogResult.OK)
                {
                    CaricaListaUtenti();
                }
            }
        }

        private void btnAggiungi_Click(object sender, EventArgs e)
        {
            // An empty logon opens the editor for a new user. The list is reloaded whatever the
            // dialog returns.
            frmSchedaUtente scheda = new frmSchedaUtente(_DatiGlobali, "");
            scheda.ShowDialog();
            CaricaListaUtenti();
        }

        private void btnRimuovi_Click(object sender, EventArgs e)
        {
            // The null check comes first, so the short-circuit skips reading cells when no row is
            // active. The prompt is string 111 followed by the user's name from Cells[2].
            if (ugUtenti.ActiveRow != null && MessageBox.Show(StringheFunct.CercaStringa(20011, _DatiGlobali.StringheGlobali, 111, true) + " " + this.ugUtenti.ActiveRow.Cells[2].Value.ToString() + "?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ClassAnagraficaUtenti user = new ClassAnagraficaUtenti();
                // Deletes by logon without checking a result. The reload then shows whatever the
                // store now holds.
                user.Elimina(this.ugUtenti.ActiveRow.Cells[1].Value.ToString());
                CaricaListaUtenti();
            }
        }

        /// <summary>
        /// Same path as the properties button, taken by double-clicking a row.
        /// </summary>
        private void ugUtenti_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            if (ugUtenti.ActiveRow != null)
            {
                frmSchedaUtente scheda = new frmSchedaUtente(_DatiGlobali, this.ugUtenti.ActiveRow.Cells[1].Value.ToString());
                if (scheda.ShowDialog() == DialogResult.OK)
                {
                    CaricaListaUtenti();
                }
            }
        }

        /// <summary>
        /// Liberare le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGestioneUtenti));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Img");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Logon");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Nome utente");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Ruolo");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-3188);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Img");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Logon");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Nome utente");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Ruolo");
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.lblGestioneUtenti = new System.Windows.Forms.Label();
            this.pnlDiagnostica = new System.Windows.Forms.Panel();
            this.btnProprieta = new System.Windows.Forms.Button();
            this.btnRimuovi = new System.Windows.Forms.Button();
            this.btnAggiungi = new System.Windows.Forms.Button();
            this.ugUtenti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udUtenti = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.pnlDiagnostica.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugUtenti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udUtenti)).BeginInit();
            this.SuspendLayout();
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
            // lblGestioneUtenti
            // 
            this.lblGestioneUtenti.BackColor = System.Drawing.Color.Transparent;
            this.lblGestioneUtenti.Font = new System.Drawing.Font("Cambria", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGestioneUtenti.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
            this.lblGestioneUtenti.Location = new System.Drawing.Point(6, 36);
            this.lblGestioneUtenti.Name = "lblGestioneUtenti";
            this.lblGestioneUtenti.Size = new System.Drawing.Size(446, 35);
            this.lblGestioneUtenti.TabIndex = 45;
            this.lblGestioneUtenti.Text = "Gestione utenti";
            this.lblGestioneUtenti.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlDiagnostica
            // 
            this.pnlDiagnostica.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlDiagnostica.Controls.Add(this.btnProprieta);
            this.pnlDiagnostica.Controls.Add(this.btnRimuovi);
            this.pnlDiagnostica.Controls.Add(this.btnAggiungi);
            this.pnlDiagnostica.Controls.Add(this.ugUtenti);
            this.pnlDiagnostica.Controls.Add(this.label2);
            this.pnlDiagnostica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiagnostica.Location = new System.Drawing.Point(0, 74);
            this.pnlDiagnostica.Name = "pnlDiagnostica";
            this.pnlDiagnostica.Size = new System.Drawing.Size(794, 698);
            this.pnlDiagnostica.TabIndex = 46;
            // 
            // btnProprieta
            // 
            this.btnProprieta.Location = new System.Drawing.Point(414, 351);
            this.btnProprieta.Name = "btnProprieta";
            this.btnProprieta.Size = new System.Drawing.Size(75, 23);
            this.btnProprieta.TabIndex = 38;
            this.btnProprieta.Text = "Proprietà";
            this.btnProprieta.UseVisualStyleBackColor = true;
            this.btnProprieta.Click += new System.EventHandler(this.btnProprieta_Click);
            // 
            // btnRimuovi
            // 
            this.btnRimuovi.Location = new System.Drawing.Point(333, 351);
            this.btnRimuovi.Name = "btnRimuovi";
            this.btnRimuovi.Size = new System.Drawing.Size(75, 23);
            this.btnRimuovi.TabIndex = 37;
            this.btnRimuovi.Text = "Rimuovi";
            this.btnRimuovi.UseVisualStyleBackColor = true;
            this.btnRimuovi.Click += new System.EventHandler(this.btnRimuovi_Click);
            // 
            // btnAggiungi
            // 
            this.btnAggiungi.Location = new System.Drawing.Point(252, 351);
            this.btnAggiungi.Name = "btnAggiungi";
            this.btnAggiungi.Size = new System.Drawing.Size(75, 23);
            this.btnAggiungi.TabIndex = 36;
            this.btnAggiungi.Text = "Aggiungi...";
            this.btnAggiungi.UseVisualStyleBackColor = true;
            this.btnAggiungi.Click += new System.EventHandler(this.btnAggiungi_Click);
            // 
            // ugUtenti
            // 
            this.ugUtenti.DataSource = this.udUtenti;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ugUtenti.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 34;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 95;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 174;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 168;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.ugUtenti.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
            this.ugUtenti.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
            this.ugUtenti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugUtenti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BorderColor = System.Drawing.Color.White;
            appearance2.BorderColor3DBase = System.Drawing.Color.White;
            this.ugUtenti.DisplayLayout.Override.CellAppearance = appearance2;
            appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugUtenti.DisplayLayout.Override.RowAppearance = appearance3;
            this.ugUtenti.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugUtenti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugUtenti.Location = new System.Drawing.Point(0, 25);
            this.ugUtenti.Name = "ugUtenti";
            this.ugUtenti.Size = new System.Drawing.Size(489, 320);
            this.ugUtenti.TabIndex = 34;
            this.ugUtenti.Visible = false;
            this.ugUtenti.AfterRowActivate += new System.EventHandler(this.ugUtenti_AfterRowActivate);
            this.ugUtenti.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugUtenti_DoubleClickRow);
            // 
            // udUtenti
            // 
            ultraDataColumn1.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udUtenti.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(788, 20);
            this.label2.TabIndex = 25;
            this.label2.Text = "Utenti configurati";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.bmp");
            // 
            // frmGestioneUtenti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(794, 772);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDiagnostica);
            this.Controls.Add(this.lblGestioneUtenti);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmGestioneUtenti";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmDiagnostica_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.pnlDiagnostica.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugUtenti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udUtenti)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
