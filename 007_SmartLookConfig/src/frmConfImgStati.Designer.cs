namespace SmartLookConfig
{
    partial class frmConfImgStati
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group group1 = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Item item1 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfImgStati));
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("stato", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("valore");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("immagine");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("key");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("nome");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("idgruppotemplate");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("stato");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("valore");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("immagine");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("key");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("nome");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("idgruppotemplate");
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Centrale SmartLiving 10-100", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Centrale SmartLiving 10-100", 0);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Centrale SmartLiving 10-100", 0);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Centrale SmartLiving 10-100", 0);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Centrale SmartLiving 10-100", 0);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.lblConfImgStati = new System.Windows.Forms.Label();
            this.ulbListaTestateTemplate = new Infragistics.Win.UltraWinListBar.UltraListBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlReti = new System.Windows.Forms.Panel();
            this.lnkElimina = new System.Windows.Forms.LinkLabel();
            this.lnkNuovo = new System.Windows.Forms.LinkLabel();
            this.ugImmagini = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udImmagini = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.lstSetImmagini = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lblSetImmagini = new System.Windows.Forms.Label();
            this.uebGruppoTemplate = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.lblDescrizioneTemplate = new System.Windows.Forms.Label();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.pnlDettaglioRete = new System.Windows.Forms.Panel();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlReti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugImmagini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udImmagini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uebGruppoTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConfImgStati
            // 
            this.lblConfImgStati.BackColor = System.Drawing.Color.Transparent;
            this.lblConfImgStati.Font = new System.Drawing.Font("Cambria", 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfImgStati.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(108)))), ((int)(((byte)(173)))));
            this.lblConfImgStati.Location = new System.Drawing.Point(6, 35);
            this.lblConfImgStati.Name = "lblConfImgStati";
            this.lblConfImgStati.Size = new System.Drawing.Size(510, 35);
            this.lblConfImgStati.TabIndex = 48;
            this.lblConfImgStati.Text = "Configurazione delle immagini degli stati";
            this.lblConfImgStati.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ulbListaTestateTemplate
            // 
            this.ulbListaTestateTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ulbListaTestateTemplate.Appearance = appearance1;
            this.ulbListaTestateTemplate.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ulbListaTestateTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ulbListaTestateTemplate.GroupHeadersVisible = false;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance2.TextVAlign = Infragistics.Win.VAlign.Bottom;
            group1.ItemAppearance = appearance2;
            appearance11.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            item1.Appearance = appearance11;
            item1.LargeImageIndex = 1;
            item1.SmallImageIndex = 0;
            item1.Text = "Centrale SmartLiving 10-100";
            group1.Items.Add(item1);
            group1.Text = "Gruppo";
            this.ulbListaTestateTemplate.Groups.Add(group1);
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.Wrap;
            this.ulbListaTestateTemplate.HeaderAppearance = appearance12;
            appearance13.ForeColor = System.Drawing.Color.Navy;
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Top;
            this.ulbListaTestateTemplate.ItemAppearance = appearance13;
            this.ulbListaTestateTemplate.LargeImageList = this.imageList1;
            this.ulbListaTestateTemplate.Location = new System.Drawing.Point(3, 22);
            this.ulbListaTestateTemplate.Name = "ulbListaTestateTemplate";
            this.ulbListaTestateTemplate.Orientation = Infragistics.Win.UltraWinListBar.Orientation.Horizontal;
            this.ulbListaTestateTemplate.ShowContextMenus = false;
            this.ulbListaTestateTemplate.Size = new System.Drawing.Size(597, 114);
            this.ulbListaTestateTemplate.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ulbListaTestateTemplate_ItemSelected);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "SmartLoop.bmp");
            this.imageList1.Images.SetKeyName(1, "SmartLiving.bmp");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 74);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlReti);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.splitContainer1.Panel2.Controls.Add(this.pnlDettaglioRete);
            this.splitContainer1.Size = new System.Drawing.Size(794, 698);
            this.splitContainer1.SplitterDistance = 600;
            this.splitContainer1.TabIndex = 47;
            // 
            // pnlReti
            // 
            this.pnlReti.AutoScroll = true;
            this.pnlReti.BackColor = System.Drawing.Color.White;
            this.pnlReti.Controls.Add(this.lnkElimina);
            this.pnlReti.Controls.Add(this.lnkNuovo);
            this.pnlReti.Controls.Add(this.ugImmagini);
            this.pnlReti.Controls.Add(this.lstSetImmagini);
            this.pnlReti.Controls.Add(this.lblSetImmagini);
            this.pnlReti.Controls.Add(this.uebGruppoTemplate);
            this.pnlReti.Controls.Add(this.ulbListaTestateTemplate);
            this.pnlReti.Controls.Add(this.lblDescrizioneTemplate);
            this.pnlReti.Controls.Add(this.lblTemplate);
            this.pnlReti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReti.Location = new System.Drawing.Point(0, 0);
            this.pnlReti.Name = "pnlReti";
            this.pnlReti.Size = new System.Drawing.Size(600, 698);
            this.pnlReti.TabIndex = 21;
            // 
            // lnkElimina
            // 
            this.lnkElimina.AutoSize = true;
            this.lnkElimina.Location = new System.Drawing.Point(477, 164);
            this.lnkElimina.Name = "lnkElimina";
            this.lnkElimina.Size = new System.Drawing.Size(40, 13);
            this.lnkElimina.TabIndex = 39;
            this.lnkElimina.TabStop = true;
            this.lnkElimina.Text = "Elimina";
            this.lnkElimina.Visible = false;
            this.lnkElimina.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkElimina.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkElimina_LinkClicked);
            // 
            // lnkNuovo
            // 
            this.lnkNuovo.AutoSize = true;
            this.lnkNuovo.Location = new System.Drawing.Point(527, 164);
            this.lnkNuovo.Name = "lnkNuovo";
            this.lnkNuovo.Size = new System.Drawing.Size(39, 13);
            this.lnkNuovo.TabIndex = 38;
            this.lnkNuovo.TabStop = true;
            this.lnkNuovo.Text = "Nuovo";
            this.lnkNuovo.Visible = false;
            this.lnkNuovo.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkNuovo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNuovo_LinkClicked);
            // 
            // ugImmagini
            // 
            this.ugImmagini.DataSource = this.udImmagini;
            appearance15.BackColor = System.Drawing.Color.White;
            this.ugImmagini.DisplayLayout.Appearance = appearance15;
            ultraGridColumn17.Header.Caption = "Stato";
            ultraGridColumn17.Header.VisiblePosition = 0;
            ultraGridColumn17.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn17.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn17.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(124, 76);
            ultraGridColumn17.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn17.RowLayoutColumnInfo.SpanY = 5;
            ultraGridColumn17.Width = 100;
            ultraGridColumn18.Header.Caption = "Valore";
            ultraGridColumn18.Header.VisiblePosition = 1;
            ultraGridColumn18.RowLayoutColumnInfo.OriginX = 1;
            ultraGridColumn18.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn18.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(124, 76);
            ultraGridColumn18.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn18.RowLayoutColumnInfo.SpanY = 5;
            ultraGridColumn18.Width = 100;
            appearance21.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance21.TextHAlign = Infragistics.Win.HAlign.Center;
            ultraGridColumn19.CellAppearance = appearance21;
            ultraGridColumn19.Header.Caption = "Immagine";
            ultraGridColumn19.Header.VisiblePosition = 2;
            ultraGridColumn19.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn19.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn19.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 78);
            ultraGridColumn19.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn19.RowLayoutColumnInfo.SpanY = 5;
            ultraGridColumn20.Header.VisiblePosition = 3;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn21.Header.VisiblePosition = 4;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn22.Header.VisiblePosition = 5;
            ultraGridColumn22.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22});
            ultraGridBand2.UseRowLayout = true;
            this.ugImmagini.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ugImmagini.DisplayLayout.MaxColScrollRegions = 1;
            this.ugImmagini.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugImmagini.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ugImmagini.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ugImmagini.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ugImmagini.DisplayLayout.Override.CellAppearance = appearance22;
            this.ugImmagini.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugImmagini.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugImmagini.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.ugImmagini.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugImmagini.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugImmagini.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugImmagini.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugImmagini.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugImmagini.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugImmagini.Location = new System.Drawing.Point(175, 276);
            this.ugImmagini.Name = "ugImmagini";
            this.ugImmagini.Size = new System.Drawing.Size(391, 422);
            this.ugImmagini.TabIndex = 36;
            this.ugImmagini.Visible = false;
            this.ugImmagini.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ugImmagini_DoubleClickRow);
            // 
            // udImmagini
            // 
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn8.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udImmagini.Band.Columns.AddRange(new object[] {
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10});
            // 
            // lstSetImmagini
            // 
            this.lstSetImmagini.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstSetImmagini.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5});
            this.lstSetImmagini.Location = new System.Drawing.Point(175, 180);
            this.lstSetImmagini.MultiSelect = false;
            this.lstSetImmagini.Name = "lstSetImmagini";
            this.lstSetImmagini.ShowItemToolTips = true;
            this.lstSetImmagini.Size = new System.Drawing.Size(391, 93);
            this.lstSetImmagini.SmallImageList = this.imageList2;
            this.lstSetImmagini.TabIndex = 35;
            this.lstSetImmagini.UseCompatibleStateImageBehavior = false;
            this.lstSetImmagini.View = System.Windows.Forms.View.SmallIcon;
            this.lstSetImmagini.Visible = false;
            this.lstSetImmagini.SelectedIndexChanged += new System.EventHandler(this.lstSetImmagini_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 200;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "SmartLoop.bmp");
            this.imageList2.Images.SetKeyName(1, "SmartLiving.bmp");
            // 
            // lblSetImmagini
            // 
            this.lblSetImmagini.AutoSize = true;
            this.lblSetImmagini.Location = new System.Drawing.Point(176, 164);
            this.lblSetImmagini.Name = "lblSetImmagini";
            this.lblSetImmagini.Size = new System.Drawing.Size(175, 13);
            this.lblSetImmagini.TabIndex = 34;
            this.lblSetImmagini.Text = "Set di immagini definite per l\'oggetto";
            this.lblSetImmagini.Visible = false;
            // 
            // uebGruppoTemplate
            // 
            this.uebGruppoTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.uebGruppoTemplate.Appearance = appearance9;
            this.uebGruppoTemplate.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.uebGruppoTemplate.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            appearance10.FontData.SizeInPoints = 7F;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Top;
            this.uebGruppoTemplate.ItemSettings.AppearancesSmall.Appearance = appearance10;
            this.uebGruppoTemplate.ItemSettings.Height = 15;
            this.uebGruppoTemplate.ItemSettings.ReserveImageSpace = Infragistics.Win.DefaultableBoolean.False;
            this.uebGruppoTemplate.ItemSettings.UseDefaultImage = Infragistics.Win.DefaultableBoolean.False;
            this.uebGruppoTemplate.Location = new System.Drawing.Point(3, 162);
            this.uebGruppoTemplate.Name = "uebGruppoTemplate";
            appearance24.FontData.SizeInPoints = 5F;
            scrollBarLook1.AppearanceVertical = appearance24;
            this.uebGruppoTemplate.ScrollBarLook = scrollBarLook1;
            this.uebGruppoTemplate.ShowDefaultContextMenu = false;
            this.uebGruppoTemplate.Size = new System.Drawing.Size(166, 533);
            this.uebGruppoTemplate.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookExpress;
            this.uebGruppoTemplate.TabIndex = 30;
            this.uebGruppoTemplate.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2003;
            this.uebGruppoTemplate.Visible = false;
            this.uebGruppoTemplate.ItemCheckStateChanging += new Infragistics.Win.UltraWinExplorerBar.ItemCheckStateChangingEventHandler(this.uebGruppoTemplate_ItemCheckStateChanging);
            // 
            // lblDescrizioneTemplate
            // 
            this.lblDescrizioneTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescrizioneTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblDescrizioneTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescrizioneTemplate.ForeColor = System.Drawing.Color.Navy;
            this.lblDescrizioneTemplate.Location = new System.Drawing.Point(3, 139);
            this.lblDescrizioneTemplate.Name = "lblDescrizioneTemplate";
            this.lblDescrizioneTemplate.Size = new System.Drawing.Size(594, 20);
            this.lblDescrizioneTemplate.TabIndex = 23;
            this.lblDescrizioneTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.lblTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplate.ForeColor = System.Drawing.Color.Navy;
            this.lblTemplate.Location = new System.Drawing.Point(3, 0);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(594, 20);
            this.lblTemplate.TabIndex = 22;
            this.lblTemplate.Text = "Template presenti";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDettaglioRete
            // 
            this.pnlDettaglioRete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDettaglioRete.Location = new System.Drawing.Point(0, 0);
            this.pnlDettaglioRete.Name = "pnlDettaglioRete";
            this.pnlDettaglioRete.Size = new System.Drawing.Size(190, 698);
            this.pnlDettaglioRete.TabIndex = 3;
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(794, 74);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBanner.TabIndex = 46;
            this.pbBanner.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmConfImgStati
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(794, 772);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.lblConfImgStati);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmConfImgStati";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmConfImgStati_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlReti.ResumeLayout(false);
            this.pnlReti.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugImmagini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udImmagini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uebGruppoTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblConfImgStati;
        internal Infragistics.Win.UltraWinListBar.UltraListBar ulbListaTestateTemplate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlReti;
        private System.Windows.Forms.Label lblDescrizioneTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Panel pnlDettaglioRete;
        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar uebGruppoTemplate;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label lblSetImmagini;
        private System.Windows.Forms.ListView lstSetImmagini;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugImmagini;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udImmagini;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.LinkLabel lnkNuovo;
        private System.Windows.Forms.LinkLabel lnkElimina;
    }
}
