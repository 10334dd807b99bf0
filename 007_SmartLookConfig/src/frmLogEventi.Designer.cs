namespace SmartLookConfig
{
    partial class frmLogEventi
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogEventi));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDLog");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tipo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Utente");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Data", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Ora");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Origine");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Descrizione");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(694);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(402);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-2974);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDLog");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tipo");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Utente");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Data");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Ora");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Origine");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Descrizione");
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.lblEventi = new System.Windows.Forms.Label();
            this.pnlDiagnostica = new System.Windows.Forms.Panel();
            this.tsTOP = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.linkStati = new System.Windows.Forms.LinkLabel();
            this.linkComandi = new System.Windows.Forms.LinkLabel();
            this.linkAccesso = new System.Windows.Forms.LinkLabel();
            this.linkTutti = new System.Windows.Forms.LinkLabel();
            this.ugLogEventi = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udLogEventi = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.pnlDiagnostica.SuspendLayout();
            this.tsTOP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugLogEventi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLogEventi)).BeginInit();
            this.SuspendLayout();
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(853, 74);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBanner.TabIndex = 43;
            this.pbBanner.TabStop = false;
            // 
            // lblEventi
            // 
            this.lblEventi.BackColor = System.Drawing.Color.Transparent;
            this.lblEventi.Font = new System.Drawing.Font("Cambria", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEventi.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
            this.lblEventi.Location = new System.Drawing.Point(6, 36);
            this.lblEventi.Name = "lblEventi";
            this.lblEventi.Size = new System.Drawing.Size(446, 35);
            this.lblEventi.TabIndex = 45;
            this.lblEventi.Text = "Visualizzatore di eventi";
            this.lblEventi.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlDiagnostica
            // 
            this.pnlDiagnostica.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlDiagnostica.Controls.Add(this.tsTOP);
            this.pnlDiagnostica.Controls.Add(this.linkStati);
            this.pnlDiagnostica.Controls.Add(this.linkComandi);
            this.pnlDiagnostica.Controls.Add(this.linkAccesso);
            this.pnlDiagnostica.Controls.Add(this.linkTutti);
            this.pnlDiagnostica.Controls.Add(this.ugLogEventi);
            this.pnlDiagnostica.Controls.Add(this.label2);
            this.pnlDiagnostica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiagnostica.Location = new System.Drawing.Point(0, 74);
            this.pnlDiagnostica.Name = "pnlDiagnostica";
            this.pnlDiagnostica.Size = new System.Drawing.Size(853, 698);
            this.pnlDiagnostica.TabIndex = 46;
            // 
            // tsTOP
            // 
            this.tsTOP.AutoSize = false;
            this.tsTOP.Dock = System.Windows.Forms.DockStyle.None;
            this.tsTOP.ImageScalingSize = new System.Drawing.Size(21, 21);
            this.tsTOP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripSeparator2,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripSeparator3,
            this.toolStripButton7,
            this.toolStripProgressBar1});
            this.tsTOP.Location = new System.Drawing.Point(147, 26);
            this.tsTOP.Name = "tsTOP";
            this.tsTOP.Size = new System.Drawing.Size(703, 38);
            this.tsTOP.TabIndex = 41;
            this.tsTOP.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton1.Text = "Lista Eventi";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton2.Text = "Seleziona tutti";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton3.Text = "Archivia su Storico";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton4.Text = "Carica da Storico";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton5.Text = "Archivia su File";
            this.toolStripButton5.Visible = false;
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton6.Text = "Carica da File";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(25, 35);
            this.toolStripButton7.Text = "Stampa";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.AutoSize = false;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(300, 22);
            this.toolStripProgressBar1.Visible = false;
            // 
            // linkStati
            // 
            this.linkStati.AutoSize = true;
            this.linkStati.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkStati.LinkColor = System.Drawing.Color.DimGray;
            this.linkStati.Location = new System.Drawing.Point(12, 108);
            this.linkStati.Name = "linkStati";
            this.linkStati.Size = new System.Drawing.Size(41, 17);
            this.linkStati.TabIndex = 38;
            this.linkStati.TabStop = true;
            this.linkStati.Text = "Stati";
            this.linkStati.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkStati_LinkClicked);
            // 
            // linkComandi
            // 
            this.linkComandi.AutoSize = true;
            this.linkComandi.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkComandi.LinkColor = System.Drawing.Color.DimGray;
            this.linkComandi.Location = new System.Drawing.Point(12, 85);
            this.linkComandi.Name = "linkComandi";
            this.linkComandi.Size = new System.Drawing.Size(70, 17);
            this.linkComandi.TabIndex = 37;
            this.linkComandi.TabStop = true;
            this.linkComandi.Text = "Comandi";
            this.linkComandi.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkComandi_LinkClicked);
            // 
            // linkAccesso
            // 
            this.linkAccesso.AutoSize = true;
            this.linkAccesso.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkAccesso.LinkColor = System.Drawing.Color.DimGray;
            this.linkAccesso.Location = new System.Drawing.Point(12, 59);
            this.linkAccesso.Name = "linkAccesso";
            this.linkAccesso.Size = new System.Drawing.Size(68, 17);
            this.linkAccesso.TabIndex = 36;
            this.linkAccesso.TabStop = true;
            this.linkAccesso.Text = "Accesso";
            this.linkAccesso.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAccesso_LinkClicked);
            // 
            // linkTutti
            // 
            this.linkTutti.AutoSize = true;
            this.linkTutti.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkTutti.LinkColor = System.Drawing.Color.DimGray;
            this.linkTutti.Location = new System.Drawing.Point(12, 36);
            this.linkTutti.Name = "linkTutti";
            this.linkTutti.Size = new System.Drawing.Size(41, 17);
            this.linkTutti.TabIndex = 35;
            this.linkTutti.TabStop = true;
            this.linkTutti.Text = "Tutti";
            this.linkTutti.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTutti_LinkClicked);
            // 
            // ugLogEventi
            // 
            this.ugLogEventi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ugLogEventi.DataSource = this.udLogEventi;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ugLogEventi.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 66;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 85;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Time;
            ultraGridColumn5.Width = 44;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Width = 260;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7});
            this.ugLogEventi.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
            this.ugLogEventi.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
            this.ugLogEventi.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugLogEventi.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BorderColor = System.Drawing.Color.White;
            appearance2.BorderColor3DBase = System.Drawing.Color.White;
            this.ugLogEventi.DisplayLayout.Override.CellAppearance = appearance2;
            this.ugLogEventi.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance3.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugLogEventi.DisplayLayout.Override.RowAppearance = appearance3;
            this.ugLogEventi.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugLogEventi.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ugLogEventi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugLogEventi.Location = new System.Drawing.Point(147, 66);
            this.ugLogEventi.Name = "ugLogEventi";
            this.ugLogEventi.Size = new System.Drawing.Size(703, 636);
            this.ugLogEventi.TabIndex = 34;
            this.ugLogEventi.Visible = false;
            // 
            // udLogEventi
            // 
            ultraDataColumn1.DataType = typeof(int);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.DataType = typeof(System.DateTime);
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn5.DataType = typeof(System.DateTime);
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udLogEventi.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7});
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
            this.label2.Size = new System.Drawing.Size(847, 20);
            this.label2.TabIndex = 25;
            this.label2.Text = "Log Eventi";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "NoImg.bmp");
            this.imageList2.Images.SetKeyName(1, "button_ok.png");
            this.imageList2.Images.SetKeyName(2, "button_cancel.png");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "File xml|*.xml";
            // 
            // frmLogEventi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(853, 772);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDiagnostica);
            this.Controls.Add(this.lblEventi);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmLogEventi";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmLogEventi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.pnlDiagnostica.ResumeLayout(false);
            this.pnlDiagnostica.PerformLayout();
            this.tsTOP.ResumeLayout(false);
            this.tsTOP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugLogEventi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLogEventi)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.Label lblEventi;
        private System.Windows.Forms.Panel pnlDiagnostica;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugLogEventi;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udLogEventi;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.LinkLabel linkStati;
        private System.Windows.Forms.LinkLabel linkComandi;
        private System.Windows.Forms.LinkLabel linkAccesso;
        private System.Windows.Forms.LinkLabel linkTutti;
        private System.Windows.Forms.ToolStrip tsTOP;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
