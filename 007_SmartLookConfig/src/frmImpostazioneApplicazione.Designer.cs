namespace SmartLookConfig
{
    partial class frmImpostazioneApplicazione
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpostazioneApplicazione));
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ugcBandera = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Img");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ugcIDLingua = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDLingua");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ugcDescrizione = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Descrizione");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ugcIndice = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Indice");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion9 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-3887);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn udcBandera = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Img");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn udcIDLingua = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDLingua");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn udcDescrizione = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Descrizione");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn udcIndice = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Indice");
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.lblImpostazioniApplicazione = new System.Windows.Forms.Label();
            this.pnlImpostazioni = new System.Windows.Forms.Panel();
            this.grbStartupDelay = new System.Windows.Forms.GroupBox();
            this.lblUDMStartupDelay = new System.Windows.Forms.Label();
            this.btnCambiaStartupDelay = new System.Windows.Forms.Button();
            this.nudStartupDelay = new System.Windows.Forms.NumericUpDown();
            this.lblStartupDelay = new System.Windows.Forms.Label();
            this.btnCambiaLingua = new System.Windows.Forms.Button();
            this.ugLingue = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udLingue = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.lblLingua = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.pnlImpostazioni.SuspendLayout();
            this.grbStartupDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartupDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugLingue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLingue)).BeginInit();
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
            // lblImpostazioniApplicazione
            // 
            this.lblImpostazioniApplicazione.BackColor = System.Drawing.Color.Transparent;
            this.lblImpostazioniApplicazione.Font = new System.Drawing.Font("Cambria", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImpostazioniApplicazione.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
            this.lblImpostazioniApplicazione.Location = new System.Drawing.Point(6, 36);
            this.lblImpostazioniApplicazione.Name = "lblImpostazioniApplicazione";
            this.lblImpostazioniApplicazione.Size = new System.Drawing.Size(446, 35);
            this.lblImpostazioniApplicazione.TabIndex = 45;
            this.lblImpostazioniApplicazione.Text = "Impostazioni applicazione";
            this.lblImpostazioniApplicazione.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlImpostazioni
            // 
            this.pnlImpostazioni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.pnlImpostazioni.Controls.Add(this.grbStartupDelay);
            this.pnlImpostazioni.Controls.Add(this.btnCambiaLingua);
            this.pnlImpostazioni.Controls.Add(this.ugLingue);
            this.pnlImpostazioni.Controls.Add(this.lblLingua);
            this.pnlImpostazioni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImpostazioni.Location = new System.Drawing.Point(0, 74);
            this.pnlImpostazioni.Name = "pnlImpostazioni";
            this.pnlImpostazioni.Size = new System.Drawing.Size(853, 698);
            this.pnlImpostazioni.TabIndex = 46;
            // 
            // grbStartupDelay
            // 
            this.grbStartupDelay.Controls.Add(this.lblUDMStartupDelay);
            this.grbStartupDelay.Controls.Add(this.btnCambiaStartupDelay);
            this.grbStartupDelay.Controls.Add(this.nudStartupDelay);
            this.grbStartupDelay.Controls.Add(this.lblStartupDelay);
            this.grbStartupDelay.Location = new System.Drawing.Point(6, 352);
            this.grbStartupDelay.Name = "grbStartupDelay";
            this.grbStartupDelay.Size = new System.Drawing.Size(457, 82);
            this.grbStartupDelay.TabIndex = 37;
            this.grbStartupDelay.TabStop = false;
            this.grbStartupDelay.Text = "_Startup delay";
            // 
            // lblUDMStartupDelay
            // 
            this.lblUDMStartupDelay.AutoSize = true;
            this.lblUDMStartupDelay.Location = new System.Drawing.Point(316, 33);
            this.lblUDMStartupDelay.Name = "lblUDMStartupDelay";
            this.lblUDMStartupDelay.Size = new System.Drawing.Size(33, 13);
            this.lblUDMStartupDelay.TabIndex = 2;
            this.lblUDMStartupDelay.Text = "_sec.";
            // 
            // btnCambiaStartupDelay
            // 
            this.btnCambiaStartupDelay.Location = new System.Drawing.Point(356, 25);
            this.btnCambiaStartupDelay.Name = "btnCambiaStartupDelay";
            this.btnCambiaStartupDelay.Size = new System.Drawing.Size(90, 26);
            this.btnCambiaStartupDelay.TabIndex = 37;
            this.btnCambiaStartupDelay.Text = "_Cambia";
            this.btnCambiaStartupDelay.UseVisualStyleBackColor = true;
            this.btnCambiaStartupDelay.Click += new System.EventHandler(this.btnCambiaStartupDelay_Click);
            // 
            // nudStartupDelay
            // 
            this.nudStartupDelay.Location = new System.Drawing.Point(192, 29);
            this.nudStartupDelay.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudStartupDelay.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudStartupDelay.Name = "nudStartupDelay";
            this.nudStartupDelay.Size = new System.Drawing.Size(120, 20);
            this.nudStartupDelay.TabIndex = 1;
            this.nudStartupDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblStartupDelay
            // 
            this.lblStartupDelay.AutoSize = true;
            this.lblStartupDelay.Location = new System.Drawing.Point(6, 32);
            this.lblStartupDelay.Name = "lblStartupDelay";
            this.lblStartupDelay.Size = new System.Drawing.Size(118, 13);
            this.lblStartupDelay.TabIndex = 0;
            this.lblStartupDelay.Text = "_Network Startup delay";
            // 
            // btnCambiaLingua
            // 
            this.btnCambiaLingua.Location = new System.Drawing.Point(362, 26);
            this.btnCambiaLingua.Name = "btnCambiaLingua";
            this.btnCambiaLingua.Size = new System.Drawing.Size(90, 26);
            this.btnCambiaLingua.TabIndex = 36;
            this.btnCambiaLingua.Text = "Cambia";
            this.btnCambiaLingua.UseVisualStyleBackColor = true;
            this.btnCambiaLingua.Click += new System.EventHandler(this.btnCambiaLingua_Click);
            // 
            // ugLingue
            // 
            this.ugLingue.DataSource = this.udLingue;
            appearance7.BackColor = System.Drawing.Color.White;
            this.ugLingue.DisplayLayout.Appearance = appearance7;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ugcBandera.CellAppearance = appearance1;
            ugcBandera.Header.Caption = "";
            ugcBandera.Header.VisiblePosition = 0;
            ugcIDLingua.Header.VisiblePosition = 1;
            ugcIDLingua.Hidden = true;
            ugcDescrizione.Header.VisiblePosition = 2;
            ugcDescrizione.Width = 269;
            ugcIndice.Header.VisiblePosition = 3;
            ugcIndice.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ugcBandera,
            ugcIDLingua,
            ugcDescrizione,
            ugcIndice});
            this.ugLingue.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
            this.ugLingue.DisplayLayout.ColScrollRegions.Add(colScrollRegion9);
            this.ugLingue.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugLingue.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BorderColor = System.Drawing.Color.White;
            appearance5.BorderColor3DBase = System.Drawing.Color.White;
            this.ugLingue.DisplayLayout.Override.CellAppearance = appearance5;
            appearance6.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugLingue.DisplayLayout.Override.RowAppearance = appearance6;
            this.ugLingue.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugLingue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugLingue.Location = new System.Drawing.Point(3, 26);
            this.ugLingue.Name = "ugLingue";
            this.ugLingue.Size = new System.Drawing.Size(345, 320);
            this.ugLingue.TabIndex = 35;
            this.ugLingue.Visible = false;
            this.ugLingue.AfterRowActivate += new System.EventHandler(this.ugLingue_AfterRowActivate);
            // 
            // udLingue
            // 
            udcBandera.DataType = typeof(System.Drawing.Bitmap);
            udcIDLingua.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            udcDescrizione.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            udcIndice.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udLingue.Band.Columns.AddRange(new object[] {
            udcBandera,
            udcIDLingua,
            udcDescrizione,
            udcIndice});
            // 
            // lblLingua
            // 
            this.lblLingua.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLingua.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblLingua.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLingua.ForeColor = System.Drawing.Color.Navy;
            this.lblLingua.Location = new System.Drawing.Point(3, 3);
            this.lblLingua.Name = "lblLingua";
            this.lblLingua.Size = new System.Drawing.Size(847, 20);
            this.lblLingua.TabIndex = 25;
            this.lblLingua.Text = "Lingua";
            this.lblLingua.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ITA.png");
            this.imageList1.Images.SetKeyName(1, "ENG.png");
            this.imageList1.Images.SetKeyName(2, "DEU.png");
            this.imageList1.Images.SetKeyName(3, "FRA.png");
            this.imageList1.Images.SetKeyName(4, "ESP.png");
            this.imageList1.Images.SetKeyName(5, "POR.png");
            this.imageList1.Images.SetKeyName(6, "SWI.png");
            this.imageList1.Images.SetKeyName(7, "BEL.png");
            this.imageList1.Images.SetKeyName(8, "CRO.png");
            this.imageList1.Images.SetKeyName(9, "CZR.png");
            this.imageList1.Images.SetKeyName(10, "HUN.png");
            this.imageList1.Images.SetKeyName(11, "POL.png");
            this.imageList1.Images.SetKeyName(12, "BUL.png");
            this.imageList1.Images.SetKeyName(13, "ROM.png");
            this.imageList1.Images.SetKeyName(14, "TUR.png");
            this.imageList1.Images.SetKeyName(15, "LIT.jpg");
            this.imageList1.Images.SetKeyName(16, "OLA.jpg");
            this.imageList1.Images.SetKeyName(17, "GRE.jpg");
            this.imageList1.Images.SetKeyName(18, "GIO.jpg");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ITAbn.png");
            this.imageList2.Images.SetKeyName(1, "ENGbn .png");
            this.imageList2.Images.SetKeyName(2, "DEUbn.png");
            this.imageList2.Images.SetKeyName(3, "FRAbn.png");
            this.imageList2.Images.SetKeyName(4, "SPAbn.png");
            this.imageList2.Images.SetKeyName(5, "PORbn.png");
            this.imageList2.Images.SetKeyName(6, "SWIbn.png");
            this.imageList2.Images.SetKeyName(7, "BELbn.png");
            this.imageList2.Images.SetKeyName(8, "CRObn.png");
            this.imageList2.Images.SetKeyName(9, "CZRbn.png");
            this.imageList2.Images.SetKeyName(10, "HUNbn.png");
            this.imageList2.Images.SetKeyName(11, "POLbn.png");
            this.imageList2.Images.SetKeyName(12, "BULbn.png");
            this.imageList2.Images.SetKeyName(13, "ROMbn.png");
            this.imageList2.Images.SetKeyName(14, "TURbn.png");
            // 
            // frmImpostazioneApplicazione
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(853, 772);
            this.ControlBox = false;
            this.Controls.Add(this.pnlImpostazioni);
            this.Controls.Add(this.lblImpostazioniApplicazione);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmImpostazioneApplicazione";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmImpostazioneApplicazione_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.pnlImpostazioni.ResumeLayout(false);
            this.grbStartupDelay.ResumeLayout(false);
            this.grbStartupDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartupDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugLingue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLingue)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.Label lblImpostazioniApplicazione;
        private System.Windows.Forms.Panel pnlImpostazioni;
        private System.Windows.Forms.Label lblLingua;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugLingue;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udLingue;
        private System.Windows.Forms.Button btnCambiaLingua;
        private System.Windows.Forms.GroupBox grbStartupDelay;
        private System.Windows.Forms.Label lblUDMStartupDelay;
        private System.Windows.Forms.NumericUpDown nudStartupDelay;
        private System.Windows.Forms.Label lblStartupDelay;
        private System.Windows.Forms.Button btnCambiaStartupDelay;
    }
}
