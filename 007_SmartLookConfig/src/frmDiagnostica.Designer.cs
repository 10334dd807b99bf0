namespace SmartLookConfig
{
    partial class frmDiagnostica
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiagnostica));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sel");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDRete");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DescrizioneRete");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PathDriver");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Test1");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Test2");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Test3");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Test4");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tipo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TipoConnessione");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Password");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Esito1", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Esito2", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Esito3", 2);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-3188);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Sel");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDRete");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DescrizioneRete");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("PathDriver");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Test1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Test2");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Test3");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Test4");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tipo");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TipoConnessione");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Password");
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.lblDiagnostica = new System.Windows.Forms.Label();
            this.pnlDiagnostica = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnAvvia = new System.Windows.Forms.Button();
            this.ugReti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udReti = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.pnlRisultati = new System.Windows.Forms.Panel();
            this.lblIntRisultati = new System.Windows.Forms.Label();
            this.lblDescrizioneRisultati = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.pnlDiagnostica.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugReti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udReti)).BeginInit();
            this.pnlRisultati.SuspendLayout();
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
            // lblDiagnostica
            // 
            this.lblDiagnostica.BackColor = System.Drawing.Color.Transparent;
            this.lblDiagnostica.Font = new System.Drawing.Font("Cambria", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiagnostica.ForeColor = System.Drawing.Color.FromArgb(59, 108, 173);
            this.lblDiagnostica.Location = new System.Drawing.Point(6, 36);
            this.lblDiagnostica.Name = "lblDiagnostica";
            this.lblDiagnostica.Size = new System.Drawing.Size(446, 35);
            this.lblDiagnostica.TabIndex = 45;
            this.lblDiagnostica.Text = "Diagnostica";
            this.lblDiagnostica.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlDiagnostica
            // 
            this.pnlDiagnostica.BackColor = System.Drawing.Color.FromArgb(242, 248, 255);
            this.pnlDiagnostica.Controls.Add(this.pnlRisultati);
            this.pnlDiagnostica.Controls.Add(this.progressBar1);
            this.pnlDiagnostica.Controls.Add(this.btnAvvia);
            this.pnlDiagnostica.Controls.Add(this.ugReti);
            this.pnlDiagnostica.Controls.Add(this.label2);
            this.pnlDiagnostica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiagnostica.Location = new System.Drawing.Point(0, 74);
            this.pnlDiagnostica.Name = "pnlDiagnostica";
            this.pnlDiagnostica.Size = new System.Drawing.Size(794, 698);
            this.pnlDiagnostica.TabIndex = 46;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(495, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 12);
            this.progressBar1.TabIndex = 36;
            this.progressBar1.Visible = false;
            // 
            // btnAvvia
            // 
            this.btnAvvia.Location = new System.Drawing.Point(495, 26);
            this.btnAvvia.Name = "btnAvvia";
            this.btnAvvia.Size = new System.Drawing.Size(80, 23);
            this.btnAvvia.TabIndex = 35;
            this.btnAvvia.Text = "Avvia";
            this.btnAvvia.UseVisualStyleBackColor = true;
            this.btnAvvia.Click += new System.EventHandler(this.btnAvvia_Click);
            // 
            // ugReti
            // 
            this.ugReti.DataSource = this.udReti;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ugReti.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.Header.Caption = "Descrizione";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 197;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn5.CellAppearance = appearance2;
            ultraGridColumn5.Header.Caption = "Driver";
            ultraGridColumn5.Header.VisiblePosition = 4;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn6.CellAppearance = appearance3;
            ultraGridColumn6.Header.Caption = "Connessione";
            ultraGridColumn6.Header.VisiblePosition = 5;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn7.CellAppearance = appearance4;
            ultraGridColumn7.Header.Caption = "Comunicazione";
            ultraGridColumn7.Header.VisiblePosition = 6;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn8.CellAppearance = appearance5;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.Hidden = true;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.VisiblePosition = 11;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.Header.VisiblePosition = 12;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.Header.VisiblePosition = 13;
            ultraGridColumn14.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14});
            this.ugReti.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
            this.ugReti.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
            this.ugReti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugReti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BorderColor = System.Drawing.Color.White;
            appearance6.BorderColor3DBase = System.Drawing.Color.White;
            this.ugReti.DisplayLayout.Override.CellAppearance = appearance6;
            appearance7.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.ugReti.DisplayLayout.Override.RowAppearance = appearance7;
            this.ugReti.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugReti.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugReti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugReti.Location = new System.Drawing.Point(0, 25);
            this.ugReti.Name = "ugReti";
            this.ugReti.Size = new System.Drawing.Size(489, 413);
            this.ugReti.TabIndex = 34;
            this.ugReti.Visible = false;
            this.ugReti.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugReti_AfterSelectChange);
            // 
            // udReti
            // 
            ultraDataColumn1.DataType = typeof(bool);
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn5.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn6.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn7.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn8.DataType = typeof(System.Drawing.Bitmap);
            ultraDataColumn8.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn9.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn10.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn11.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udReti.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10,
            ultraDataColumn11});
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(788, 20);
            this.label2.TabIndex = 25;
            this.label2.Text = "Reti configurate";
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
            // pnlRisultati
            // 
            this.pnlRisultati.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.pnlRisultati.Controls.Add(this.lblDescrizioneRisultati);
            this.pnlRisultati.Controls.Add(this.lblIntRisultati);
            this.pnlRisultati.Location = new System.Drawing.Point(3, 444);
            this.pnlRisultati.Name = "pnlRisultati";
            this.pnlRisultati.Size = new System.Drawing.Size(486, 251);
            this.pnlRisultati.TabIndex = 37;
            this.pnlRisultati.Visible = false;
            // 
            // lblIntRisultati
            // 
            this.lblIntRisultati.BackColor = System.Drawing.Color.DarkGray;
            this.lblIntRisultati.Location = new System.Drawing.Point(1, 4);
            this.lblIntRisultati.Name = "lblIntRisultati";
            this.lblIntRisultati.Size = new System.Drawing.Size(482, 26);
            this.lblIntRisultati.TabIndex = 0;
            this.lblIntRisultati.Text = "Esito Test";
            this.lblIntRisultati.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDescrizioneRisultati
            // 
            this.lblDescrizioneRisultati.Location = new System.Drawing.Point(4, 34);
            this.lblDescrizioneRisultati.Name = "lblDescrizioneRisultati";
            this.lblDescrizioneRisultati.Size = new System.Drawing.Size(479, 211);
            this.lblDescrizioneRisultati.TabIndex = 1;
            this.lblDescrizioneRisultati.Text = "Esito positivo. La Rete comunica correttamente. ";
            // 
            // frmDiagnostica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(794, 772);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDiagnostica);
            this.Controls.Add(this.lblDiagnostica);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDiagnostica";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmDiagnostica_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.pnlDiagnostica.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugReti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udReti)).EndInit();
            this.pnlRisultati.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.Label lblDiagnostica;
        private System.Windows.Forms.Panel pnlDiagnostica;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugReti;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udReti;
        private System.Windows.Forms.Button btnAvvia;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel pnlRisultati;
        private System.Windows.Forms.Label lblIntRisultati;
        private System.Windows.Forms.Label lblDescrizioneRisultati;
    }
}
