/*
 * A Windows Forms screen for drilling down from a network to its control units, their objects and
 * each object's states, and for setting per-state options: a warning page, blinking and a .wav
 * sound. Loading runs as a cascade of grid events. Selecting a network in the list bar fills the
 * unit grid; activating a unit fills the object grid; activating an object fills the state grid;
 * activating a state shows the option panel for it. Handlers that change an option write through
 * ClassAnagraficaGruppoTemplateControlli, reload the states by calling ugOggetti_AfterRowActivate
 * directly, then re-activate the state row at its saved index. The fields IDRete and gPath carry
 * the selected network and the editor path from one event to the next.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinListBar;

namespace SmartLookConfig
{
	public class frmConfWarning : System.Windows.Forms.Form
	{
		#region Codice generato dalla finestra Progettazione
		/// <summary>
		/// Container for the components created with it (toolTip1, imageList1, imageList2), so
		/// Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pbBanner;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label lblConfigurazioneReti;
		private System.Windows.Forms.Panel pnlDettaglioRete;
		private System.Windows.Forms.PictureBox pbUnderLine;
		private System.Windows.Forms.Label lblDescrizioneRete;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugCentrali;
		private UltraDataSource udCentrali;
		private UltraDataSource udOggettiTemplate;
		private UltraDataSource udStati;
		private System.Windows.Forms.Panel pnlReti;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugStati;
		internal Infragistics.Win.UltraWinListBar.UltraListBar ulbListaReti;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.UltraWinGrid.UltraGrid ugOggetti;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolBarButton toolBarButton16;
		private System.Windows.Forms.ToolBarButton toolBarButton15;
		private System.Windows.Forms.ToolBarButton toolBarButton14;
		private System.Windows.Forms.ToolBarButton toolBarButton13;
		private System.Windows.Forms.ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton toolBarButton20;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton18;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton19;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton17;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton21;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton22;
		private System.Windows.Forms.ToolBarButton toolBarButton23;
		private System.Windows.Forms.ToolBarButton toolBarButton24;
		private System.Windows.Forms.ToolBarButton toolBarButton25;
		private System.Windows.Forms.ToolBarButton toolBarButton26;
		private System.Windows.Forms.ToolBarButton toolBarButton27;
		private System.Windows.Forms.ToolBarButton toolBarButton28;
		private System.Windows.Forms.ToolBarButton toolBarButton29;
		private System.Windows.Forms.ToolBarButton toolBarButton30;
		private System.Windows.Forms.ToolBarButton toolBarButton31;
		private System.Windows.Forms.ToolBarButton toolBarButton32;
		private System.Windows.Forms.ToolBarButton toolBarButton33;
		private System.Windows.Forms.ToolBarButton toolBarButton34;
		private System.Windows.Forms.ToolBarButton toolBarButton35;
		private System.Windows.Forms.ToolBarButton toolBarButton36;
		private System.Windows.Forms.ToolBarButton toolBarButton37;
		private System.Windows.Forms.ToolBarButton toolBarButton38;
		private System.Windows.Forms.ToolBarButton toolBarButton39;
		private System.Windows.Forms.ToolBarButton toolBarButton40;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Panel pnlWarningPage;
		private System.Windows.Forms.CheckBox chkWarningPage;
		private System.Windows.Forms.Button btnNewHtml;
		private System.Windows.Forms.Button btnDefaultHtml;
		private System.Windows.Forms.CheckBox chkBlinking;
		private System.Windows.Forms.Button btnEditroHtml;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblFileWav;
		private System.Windows.Forms.TextBox txtFileWav;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.Button btnClearSound;

		// Istanza dati globali
		private globaldatatype _DatiGlobali;

		/// <summary>
		/// components is disposed only on the disposing path; the base call then disposes the child
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Metodo richiesto per il supporto della finestra di progettazione
		/// <summary>
		/// Besides layout, this wires every event handler the cascade depends on. It also starts
		/// pnlWarningPage, ugStati, ugOggetti, chkBlinking and the HTML and sound controls hidden,
		/// so the handlers reveal them step by step. udStati declares its ten columns in the order
		/// CaricaStati fills them, and the handlers read cells by that position.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfWarning));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("stato");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("valore");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("key");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("idgruppotemplate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Identificatore");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDCentrale");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ISWarning");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("KEY1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ISBlinking");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sound");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("stato");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("valore");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("key");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("idgruppotemplate");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Identificatore");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDCentrale");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ISWarning");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("KEY1");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ISBlinking");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Sound");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListBar.Group group1 = new Infragistics.Win.UltraWinListBar.Group(true);
            Infragistics.Win.UltraWinListBar.Item item1 = new Infragistics.Win.UltraWinListBar.Item();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDRiga");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDCentrale");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDTemplate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Oggetto");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Identificatore");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion3 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion4 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion5 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion6 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion7 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion8 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-3376);
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDRiga");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDCentrale");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDTemplate");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Oggetto");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Identificatore");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IDCentrale");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Descrizione");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Indirizzo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Pin");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tipo");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion9 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion10 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion11 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(548);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion12 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(338);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion13 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-1708);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn16 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("IDCentrale");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn17 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Descrizione");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn18 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Indirizzo");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn19 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Pin");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn20 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tipo");
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlReti = new System.Windows.Forms.Panel();
            this.pnlWarningPage = new System.Windows.Forms.Panel();
            this.btnClearSound = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblFileWav = new System.Windows.Forms.Label();
            this.txtFileWav = new System.Windows.Forms.TextBox();
            this.btnEditroHtml = new System.Windows.Forms.Button();
            this.chkBlinking = new System.Windows.Forms.CheckBox();
            this.btnNewHtml = new System.Windows.Forms.Button();
            this.btnDefaultHtml = new System.Windows.Forms.Button();
            this.chkWarningPage = new System.Windows.Forms.CheckBox();
            this.ugStati = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udStati = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ulbListaReti = new Infragistics.Win.UltraWinListBar.UltraListBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pnlDettaglioRete = new System.Windows.Forms.Panel();
            this.ugOggetti = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udOggettiTemplate = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.ugCentrali = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udCentrali = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.pbUnderLine = new System.Windows.Forms.PictureBox();
            this.lblDescrizioneRete = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lblConfigurazioneReti = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlReti.SuspendLayout();
            this.pnlWarningPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugStati)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStati)).BeginInit();
            this.pnlDettaglioRete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugOggetti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOggettiTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugCentrali)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCentrali)).BeginInit();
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
            // 
            // pbBanner
            // 
            this.pbBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbBanner.Image = ((System.Drawing.Image)(resources.GetObject("pbBanner.Image")));
            this.pbBanner.Location = new System.Drawing.Point(0, 0);
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.Size = new System.Drawing.Size(852, 74);
            this.pbBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBanner.TabIndex = 43;
            this.pbBanner.TabStop = false;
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
            this.splitContainer1.Size = new System.Drawing.Size(852, 698);
            this.splitContainer1.SplitterDistance = 465;
            this.splitContainer1.TabIndex = 44;
            // 
            // pnlReti
            // 
            this.pnlReti.AutoScroll = true;
            this.pnlReti.BackColor = System.Drawing.Color.White;
            this.pnlReti.Controls.Add(this.pnlWarningPage);
            this.pnlReti.Controls.Add(this.ugStati);
            this.pnlReti.Controls.Add(this.ulbListaReti);
            this.pnlReti.Controls.Add(this.label2);
            this.pnlReti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReti.Location = new System.Drawing.Point(0, 0);
            this.pnlReti.Name = "pnlReti";
            this.pnlReti.Size = new System.Drawing.Size(465, 698);
            this.pnlReti.TabIndex = 21;
            // 
            // pnlWarningPage
            // 
            this.pnlWarningPage.BackColor = System.Drawing.Color.Transparent;
            this.pnlWarningPage.Controls.Add(this.btnClearSound);
            this.pnlWarningPage.Controls.Add(this.btnPlay);
            this.pnlWarningPage.Controls.Add(this.btnBrowse);
            this.pnlWarningPage.Controls.Add(this.lblFileWav);
            this.pnlWarningPage.Controls.Add(this.txtFileWav);
            this.pnlWarningPage.Controls.Add(this.btnEditroHtml);
            this.pnlWarningPage.Controls.Add(this.chkBlinking);
            this.pnlWarningPage.Controls.Add(this.btnNewHtml);
            this.pnlWarningPage.Controls.Add(this.btnDefaultHtml);
            this.pnlWarningPage.Controls.Add(this.chkWarningPage);
            this.pnlWarningPage.Location = new System.Drawing.Point(0, 286);
            this.pnlWarningPage.Name = "pnlWarningPage";
            this.pnlWarningPage.Size = new System.Drawing.Size(416, 148);
            this.pnlWarningPage.TabIndex = 49;
            this.pnlWarningPage.Visible = false;
            // 
            // btnEditroHtml
            // 
            this.btnEditroHtml.Location = new System.Drawing.Point(215, 119);
            this.btnEditroHtml.Name = "btnEditroHtml";
            this.btnEditroHtml.Size = new System.Drawing.Size(190, 23);
            this.btnEditroHtml.TabIndex = 4;
            this.btnEditroHtml.Text = "Gestione Pagina";
            this.btnEditroHtml.UseVisualStyleBackColor = true;
            this.btnEditroHtml.Visible = false;
            this.btnEditroHtml.Click += new System.EventHandler(this.btnEditroHtml_Click);
            // 
            // chkBlinking
            // 
            this.chkBlinking.AutoSize = true;
            this.chkBlinking.Location = new System.Drawing.Point(273, 10);
            this.chkBlinking.Name = "chkBlinking";
            this.chkBlinking.Size = new System.Drawing.Size(49, 17);
            this.chkBlinking.TabIndex = 3;
            this.chkBlinking.Text = "Blink";
            this.chkBlinking.UseVisualStyleBackColor = true;
            this.chkBlinking.Visible = false;
            this.chkBlinking.CheckedChanged += new System.EventHandler(this.chkBlinking_CheckedChanged);
            // 
            // btnNewHtml
            // 
            this.btnNewHtml.Location = new System.Drawing.Point(19, 119);
            this.btnNewHtml.Name = "btnNewHtml";
            this.btnNewHtml.Size = new System.Drawing.Size(190, 23);
            this.btnNewHtml.TabIndex = 2;
            this.btnNewHtml.Text = "Crea Nuova Pagina";
            this.btnNewHtml.UseVisualStyleBackColor = true;
            this.btnNewHtml.Visible = false;
            this.btnNewHtml.Click += new System.EventHandler(this.btnNewHtml_Click);
            // 
            // btnDefaultHtml
            // 
            this.btnDefaultHtml.Location = new System.Drawing.Point(19, 119);
            this.btnDefaultHtml.Name = "btnDefaultHtml";
            this.btnDefaultHtml.Size = new System.Drawing.Size(190, 23);
            this.btnDefaultHtml.TabIndex = 1;
            this.btnDefaultHtml.Text = "Pagina di default";
            this.btnDefaultHtml.UseVisualStyleBackColor = true;
            this.btnDefaultHtml.Visible = false;
            this.btnDefaultHtml.Click += new System.EventHandler(this.btnDefaultHtml_Click);
            // 
            // chkWarningPage
            // 
            this.chkWarningPage.AutoSize = true;
            this.chkWarningPage.Location = new System.Drawing.Point(11, 10);
            this.chkWarningPage.Name = "chkWarningPage";
            this.chkWarningPage.Size = new System.Drawing.Size(201, 17);
            this.chkWarningPage.TabIndex = 0;
            this.chkWarningPage.Text = "Imposta pagina di avviso per l\'evento";
            this.chkWarningPage.UseVisualStyleBackColor = true;
            this.chkWarningPage.CheckedChanged += new System.EventHandler(this.chkWarningPage_CheckedChanged);
            // 
            // ugStati
            // 
            this.ugStati.DataSource = this.udStati;
            appearance1.BackColor = System.Drawing.Color.White;
            this.ugStati.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(176, 0);
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(202, 0);
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn7.Header.VisiblePosition = 6;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.Header.VisiblePosition = 7;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn9.Header.VisiblePosition = 8;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.Hidden = true;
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
            ultraGridColumn10});
            ultraGridBand1.UseRowLayout = true;
            this.ugStati.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugStati.DisplayLayout.MaxColScrollRegions = 1;
            this.ugStati.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugStati.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ugStati.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ugStati.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ugStati.DisplayLayout.Override.CellAppearance = appearance2;
            this.ugStati.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
            this.ugStati.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugStati.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.ugStati.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugStati.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugStati.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugStati.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugStati.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugStati.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugStati.Location = new System.Drawing.Point(5, 150);
            this.ugStati.Name = "ugStati";
            this.ugStati.Size = new System.Drawing.Size(411, 138);
            this.ugStati.TabIndex = 45;
            this.ugStati.Visible = false;
            this.ugStati.AfterRowActivate += new System.EventHandler(this.ugStati_AfterRowActivate);
            // 
            // udStati
            // 
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn7.DataType = typeof(bool);
            ultraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn8.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn9.DataType = typeof(bool);
            ultraDataColumn9.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udStati.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7,
            ultraDataColumn8,
            ultraDataColumn9,
            ultraDataColumn10});
            // 
            // ulbListaReti
            // 
            this.ulbListaReti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ulbListaReti.Appearance = appearance3;
            this.ulbListaReti.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ulbListaReti.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ulbListaReti.GroupHeadersVisible = false;
            item1.LargeImageIndex = 1;
            item1.SmallImageIndex = 0;
            group1.Items.AddRange(new Infragistics.Win.UltraWinListBar.Item[] {
            item1});
            this.ulbListaReti.Groups.AddRange(new Infragistics.Win.UltraWinListBar.Group[] {
            group1});
            appearance4.ForeColor = System.Drawing.Color.Navy;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance4.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ulbListaReti.ItemAppearance = appearance4;
            this.ulbListaReti.LargeImageList = this.imageList1;
            this.ulbListaReti.Location = new System.Drawing.Point(2, 24);
            this.ulbListaReti.Name = "ulbListaReti";
            this.ulbListaReti.Orientation = Infragistics.Win.UltraWinListBar.Orientation.Horizontal;
            this.ulbListaReti.ShowContextMenus = false;
            this.ulbListaReti.Size = new System.Drawing.Size(461, 95);
            this.ulbListaReti.ItemSelected += new Infragistics.Win.UltraWinListBar.ItemEventHandler(this.ulbListaReti_ItemSelected);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "SmartLoop.bmp");
            this.imageList1.Images.SetKeyName(1, "SmartLiving.bmp");
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(3, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 20);
            this.label2.TabIndex = 23;
            this.label2.Text = "Reti configurate";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDettaglioRete
            // 
            this.pnlDettaglioRete.Controls.Add(this.ugOggetti);
            this.pnlDettaglioRete.Controls.Add(this.ugCentrali);
            this.pnlDettaglioRete.Controls.Add(this.pbUnderLine);
            this.pnlDettaglioRete.Controls.Add(this.lblDescrizioneRete);
            this.pnlDettaglioRete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDettaglioRete.Location = new System.Drawing.Point(0, 0);
            this.pnlDettaglioRete.Name = "pnlDettaglioRete";
            this.pnlDettaglioRete.Size = new System.Drawing.Size(383, 698);
            this.pnlDettaglioRete.TabIndex = 3;
            // 
            // ugOggetti
            // 
            this.ugOggetti.DataSource = this.udOggettiTemplate;
            appearance5.BackColor = System.Drawing.Color.White;
            this.ugOggetti.DisplayLayout.Appearance = appearance5;
            ultraGridColumn11.Header.VisiblePosition = 0;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.Header.VisiblePosition = 1;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.Header.VisiblePosition = 2;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.Header.VisiblePosition = 3;
            ultraGridColumn14.Width = 200;
            ultraGridColumn15.Header.VisiblePosition = 4;
            ultraGridColumn15.Hidden = true;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15});
            this.ugOggetti.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion3);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion4);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion5);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion6);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion7);
            this.ugOggetti.DisplayLayout.ColScrollRegions.Add(colScrollRegion8);
            this.ugOggetti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugOggetti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BorderColor = System.Drawing.Color.White;
            appearance6.BorderColor3DBase = System.Drawing.Color.White;
            this.ugOggetti.DisplayLayout.Override.CellAppearance = appearance6;
            appearance7.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugOggetti.DisplayLayout.Override.RowAppearance = appearance7;
            this.ugOggetti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugOggetti.Location = new System.Drawing.Point(3, 164);
            this.ugOggetti.Name = "ugOggetti";
            this.ugOggetti.Size = new System.Drawing.Size(301, 413);
            this.ugOggetti.TabIndex = 34;
            this.ugOggetti.Visible = false;
            this.ugOggetti.AfterRowActivate += new System.EventHandler(this.ugOggetti_AfterRowActivate);
            // 
            // udOggettiTemplate
            // 
            ultraDataColumn11.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn12.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn13.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn14.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn15.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.udOggettiTemplate.Band.Columns.AddRange(new object[] {
            ultraDataColumn11,
            ultraDataColumn12,
            ultraDataColumn13,
            ultraDataColumn14,
            ultraDataColumn15});
            // 
            // ugCentrali
            // 
            this.ugCentrali.DataSource = this.udCentrali;
            appearance8.BackColor = System.Drawing.Color.White;
            this.ugCentrali.DisplayLayout.Appearance = appearance8;
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn17.Header.VisiblePosition = 1;
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn18.Width = 30;
            ultraGridColumn19.Header.VisiblePosition = 3;
            ultraGridColumn19.Width = 50;
            ultraGridColumn20.Header.VisiblePosition = 4;
            ultraGridColumn20.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20});
            this.ugCentrali.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion9);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion10);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion11);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion12);
            this.ugCentrali.DisplayLayout.ColScrollRegions.Add(colScrollRegion13);
            this.ugCentrali.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugCentrali.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BorderColor = System.Drawing.Color.White;
            appearance9.BorderColor3DBase = System.Drawing.Color.White;
            this.ugCentrali.DisplayLayout.Override.CellAppearance = appearance9;
            appearance10.BorderAlpha = Infragistics.Win.Alpha.Opaque;
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ugCentrali.DisplayLayout.Override.RowAppearance = appearance10;
            this.ugCentrali.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugCentrali.Location = new System.Drawing.Point(0, 36);
            this.ugCentrali.Name = "ugCentrali";
            this.ugCentrali.Size = new System.Drawing.Size(304, 122);
            this.ugCentrali.TabIndex = 30;
            this.ugCentrali.AfterRowActivate += new System.EventHandler(this.ugCentrali_AfterRowActivate);
            // 
            // udCentrali
            // 
            ultraDataColumn16.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn17.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn18.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn19.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn20.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this.udCentrali.Band.Columns.AddRange(new object[] {
            ultraDataColumn16,
            ultraDataColumn17,
            ultraDataColumn18,
            ultraDataColumn19,
            ultraDataColumn20});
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
            // lblDescrizioneRete
            // 
            this.lblDescrizioneRete.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescrizioneRete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescrizioneRete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(74)))), ((int)(((byte)(147)))));
            this.lblDescrizioneRete.Location = new System.Drawing.Point(0, 0);
            this.lblDescrizioneRete.Name = "lblDescrizioneRete";
            this.lblDescrizioneRete.Size = new System.Drawing.Size(383, 29);
            this.lblDescrizioneRete.TabIndex = 24;
            this.lblDescrizioneRete.Text = "Rete di Prova Smart Living 10-50";
            this.lblDescrizioneRete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "Sfondo.bmp");
            this.imageList2.Images.SetKeyName(12, "Font.bmp");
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
            this.lblConfigurazioneReti.Text = "Configurazione stati oggetti";
            this.lblConfigurazioneReti.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "File Audio|*.wav";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Title = "Open HTML File";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Title = "Save HTML File";
            // 
            // txtFileWav
            // 
            this.txtFileWav.Location = new System.Drawing.Point(83, 59);
            this.txtFileWav.Name = "txtFileWav";
            this.txtFileWav.ReadOnly = true;
            this.txtFileWav.Size = new System.Drawing.Size(188, 20);
            this.txtFileWav.TabIndex = 5;
            this.txtFileWav.Visible = false;
            // 
            // lblFileWav
            // 
            this.lblFileWav.Location = new System.Drawing.Point(12, 57);
            this.lblFileWav.Name = "lblFileWav";
            this.lblFileWav.Size = new System.Drawing.Size(65, 23);
            this.lblFileWav.TabIndex = 6;
            this.lblFileWav.Text = "File .Wav";
            this.lblFileWav.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileWav.Visible = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(275, 50);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(36, 36);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Visible = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Image = ((System.Drawing.Image)(resources.GetObject("btnPlay.Image")));
            this.btnPlay.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPlay.Location = new System.Drawing.Point(370, 50);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(36, 36);
            this.btnPlay.TabIndex = 8;
            this.btnPlay.Text = "...";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Visible = false;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnClearSound
            // 
            this.btnClearSound.Image = ((System.Drawing.Image)(resources.GetObject("btnClearSound.Image")));
            this.btnClearSound.Location = new System.Drawing.Point(312, 50);
            this.btnClearSound.Name = "btnClearSound";
            this.btnClearSound.Size = new System.Drawing.Size(36, 36);
            this.btnClearSound.TabIndex = 9;
            this.btnClearSound.Text = "...";
            this.btnClearSound.UseVisualStyleBackColor = true;
            this.btnClearSound.Visible = false;
            this.btnClearSound.Click += new System.EventHandler(this.btnClearSound_Click);
            // 
            // frmConfWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(852, 772);
            this.ControlBox = false;
            this.Controls.Add(this.lblConfigurazioneReti);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pbBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmConfWarning";
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmConfWarning_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlReti.ResumeLayout(false);
            this.pnlWarningPage.ResumeLayout(false);
            this.pnlWarningPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugStati)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udStati)).EndInit();
            this.pnlDettaglioRete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugOggetti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udOggettiTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugCentrali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCentrali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUnderLine)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		// Restituisce i Tipi di centrale possibili per la rete TipoRete
		private Infragistics.Win.ValueList GetTipoCentrale(int TipoRete)
		{
			Infragistics.Win.ValueList val = new Infragistics.Win.ValueList();

			return val;
		} 

		/// <summary>
		/// Full path of the warning page for the active state. It is set in
		/// ugStati_AfterRowActivate only when that state has a warning, and btnEditroHtml hands it
		/// to the editor.
		/// </summary>
		private string gPath = "";

		/// <summary>
		/// InitializeComponent runs before the globals are stored, but nothing reads _DatiGlobali
		/// until Load, so the controls and the string table are both ready by then.
		/// </summary>
		public frmConfWarning(globaldatatype DatiGlobali)
		{
			//
			// Necessario per il supporto di Progettazione finestre
			//
			InitializeComponent();

			_DatiGlobali = DatiGlobali;
		}

		/// <summary>
		/// Replaces designer texts with entries 100 to 117 of section 20007 of the global string
		/// table. Grid headers are found by column key, so these keys must match the ones declared
		/// in InitializeComponent. The method is public, so it can be run again to relabel the open
		/// form.
		/// </summary>
		public void CaricaLingua()
		{
			//Etichette
			lblConfigurazioneReti.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 100, true);
			label2.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 101, true);		
			((UltraGridBase)ugStati).DisplayLayout.Bands[0].Columns["stato"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 102, true);	
			((UltraGridBase)ugStati).DisplayLayout.Bands[0].Columns["valore"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 103, true);
			chkWarningPage.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 104, true);
			chkBlinking.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 105, true);
			btnNewHtml.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 106, true);
			btnEditroHtml.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 107, true);
			btnDefaultHtml.Text = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 113, true);
			lblFileWav.Text =  StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 114, true);

			toolTip1.SetToolTip(btnBrowse, StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 115, true));
			toolTip1.SetToolTip(btnClearSound, StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 116, true));
			toolTip1.SetToolTip(btnPlay, StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 117, true));


			((UltraGridBase)ugCentrali).DisplayLayout.Bands[0].Columns["Descrizione"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 108, true);
			((UltraGridBase)ugCentrali).DisplayLayout.Bands[0].Columns["Indirizzo"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 109, true);
			((UltraGridBase)ugCentrali).DisplayLayout.Bands[0].Columns["Pin"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 110, true);
			((UltraGridBase)ugCentrali).DisplayLayout.Bands[0].Columns["Tipo"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 111, true);
			((UltraGridBase)ugOggetti).DisplayLayout.Bands[0].Columns["Oggetto"].Header.Caption = StringheFunct.CercaStringa(20007, _DatiGlobali.StringheGlobali, 112, true);	
		}


		/// <summary>
		/// Labels are localized before the networks are loaded. The detail panel stays hidden until
		/// ulbListaReti_ItemSelected picks a network.
		/// </summary>
		private void frmConfWarning_Load(object sender, System.EventArgs e)
		{
			CaricaLingua();

			lblConfigurazioneReti.BackColor = Color.Transparent;
			// A transparent label paints its parent's background, so moving it onto the banner
			// lets the banner image show behind the title. Its location then counts from the
			// banner's corner.
			lblConfigurazioneReti.Parent = pbBanner;		

			//Recupero le reti dal DataBase
			CaricaReti();

			// Hidden here rather than in the designer, after the networks have been loaded.
			pnlDettaglioRete.Visible=false;
		}

		/// <summary>
		/// Only mode "CONNE" is handled: it refills the combo with values 0 to 3, labelled by
		/// entries 125 to 128 of section 20006, then selects sel. Any other mode leaves the combo
		/// as it was.
		/// </summary>
		private void CaricaCombo(string mode,ref Infragistics.Win.UltraWinEditors.UltraComboEditor cmb,int sel)
		{
			switch(mode)
			{
				case "CONNE":
					cmb.Items.Clear();

					cmb.Items.Add(0,StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 125, true));
					cmb.Items.Add(1,StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 126, true));
					cmb.Items.Add(2,StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 127, true));
					cmb.Items.Add(3,StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 128, true));

					cmb.Value = sel;
					break;
			}
		}


		/// <summary>
		/// Rebuilds the state grid for one object. The object's group template supplies the state
		/// rows, and Identificatore and IDCentrale are copied into every row so the option handlers
		/// can read them back later.
		/// </summary>
		private void CaricaStati(int IDGruppoTemplate, string Identificatore,int IDCentrale)
		{
			try
			{
				ClassAnagraficaGruppoTemplateControlli AnagraficaGruppoTemplateControlli = new ClassAnagraficaGruppoTemplateControlli();
				
				ClassDatabase ClassDatabase1 = new ClassDatabase(_DatiGlobali);

				bool blnRet = false;
				
				ugStati.Visible = true;
				// Cleared first, so a reload never appends to the previous object's states.
				udStati.Rows.Clear();

				blnRet = AnagraficaGruppoTemplateControlli.CaricaControlliTemplate1(IDGruppoTemplate,_DatiGlobali.indice_lingua);

				if (blnRet == true)
				{
					// Each template row becomes one grid row. Rows are only added when the load
					// returns true; otherwise the grid stays empty but visible.
					for(byte i=0;i< AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows.Count;i++)
					{
						// Value order must match udStati's columns: 0 stato, 1 valore, 2 key, 3
						// idgruppotemplate, 4 Identificatore, 5 IDCentrale, 6 ISWarning, 7 KEY1, 8
						// ISBlinking, 9 Sound. Later handlers read these cells by index.
						udStati.Rows.Add(new object[] {
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["DESCSTATO"],
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["DESCVALORE"],
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["KEY"],
							IDGruppoTemplate.ToString(),
							Identificatore,
							IDCentrale,
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["WarningPage"],
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["KEY1"],
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["Blinking"],
							AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["Sound"]
						});

						if (System.Convert.ToBoolean(AnagraficaGruppoTemplateControlli.AnagraficaGruppoTemplateControlli.Tables[0].Rows[i]["WarningPage"]) == true)
						{
							// Rows.Count-1 addresses the row just added. States that already have
							// a warning page show red and bold; all others are reset to black and
							// regular.
							this.ugStati.Rows[this.udStati.Rows.Count-1].Appearance.ForeColor = Color.Red;
							this.ugStati.Rows[this.udStati.Rows.Count-1].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
						}
						else
						{
							this.ugStati.Rows[this.udStati.Rows.Count-1].Appearance.ForeColor = Color.Black;
							this.ugStati.Rows[this.udStati.Rows.Count-1].Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
						}

					}
				}
			}
			catch(Exception ex)
			{
				// Any failure while loading is only reported in a message box; whatever rows were
				// added before it stay in the grid.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Fills the object grid with the templates of unit type Tipo that the unit IDCentrale
		/// actually uses. A template with no matching unit row is skipped.
		/// </summary>
		private void CaricaOggettiCentrale(int IDCentrale,int Tipo)
		{
			try
			{
				bool blnRet = false;
				
				ClassAnagraficaTemplate AnagraficaTemplate = new ClassAnagraficaTemplate();
				ClassAnagraficaRigheCentrali AnagraficaRighe = new ClassAnagraficaRigheCentrali();

				ugOggetti.Visible = true;
				udOggettiTemplate.Rows.Clear();

				// The type's templates are only loaded when the unit's rows load successfully.
				// Otherwise the object grid is left cleared.
				blnRet = AnagraficaRighe.Carica(IDCentrale);

				
				if (blnRet==true)
				{
											
					blnRet = AnagraficaTemplate.Carica(Tipo,_DatiGlobali.indice_lingua,true);

					for(int i=0;i< AnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows.Count;i++)
					{
				
						System.Data.DataRow[] dr;

						// Matches the unit's rows against the current template by IDTemplate. When
						// several rows match, only the first supplies the description.
						dr = AnagraficaRighe.AnagraficaRigheCentrali.Tables[0].Select("IDTemplate=" + AnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows[i]["IDTemplate"].ToString());
					
						object[] myobj = new object[5];

						if (dr.Length > 0)
						{
							// IDRiga is the template's 1-based position in the type list, not a
							// running count. For example, if only the first and third templates
							// are used, the rows get 1 and 3.
							myobj[0] = i+1;
							myobj[1] = dr[0]["IDCentrale"];
							myobj[2] = dr[0]["IDtemplate"];
							myobj[3] = dr[0]["Descrizione"];
							myobj[4] = AnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows[i]["Identificatore"];

							udOggettiTemplate.Rows.Add(myobj);
						}
					}

					AnagraficaTemplate = null;
				}

				
				AnagraficaRighe = null;
								
			}
				
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Loads the units of network IDRete into the unit grid. The object grid is cleared as
		/// well, so objects from the previous network do not linger.
		/// </summary>
		private void CaricaCentrali(int IDRete)
		{
			try
			{
				ClassAnagraficaCentrale AnagraficaCentrali = new ClassAnagraficaCentrale();
				
				ugCentrali.DisplayLayout.Bands[0].Columns["tipo"].ValueList = GetTipoCentrale(IDRete);
				udCentrali.Rows.Clear();
				udOggettiTemplate.Rows.Clear();

				AnagraficaCentrali.CaricaCentraliRete(IDRete);
				
				for(int i=0;i<AnagraficaCentrali.AnagraficaCentrale.Tables[0].Rows.Count;i++)
				{
					object[] myobj = new object[5];

					myobj[0] = AnagraficaCentrali.AnagraficaCentrale.Tables[0].Rows[i]["IDCentrale"];
					myobj[1] = AnagraficaCentrali.AnagraficaCentrale.Tables[0].Rows[i]["Descrizione"];
					myobj[2] = AnagraficaCentrali.AnagraficaCentrale.Tables[0].Rows[i]["Indirizzo"];
					myobj[3] = AnagraficaCentrali.AnagraficaCentrale.Tables[0].Rows[i]["Pin"];
					myobj[4] = AnagraficaCentrali.AnagraficaCentrale.Tables[0].Rows[i]["Tipo"];

					udCentrali.Rows.Add(myobj);
				}
	
				AnagraficaCentrali = null;

				// Selects the first unit only when there is at least one.
				if (udCentrali.Rows.Count > 0)
					ugCentrali.Rows[0].Selected = true;

			}
				
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the list bar from every network returned by Carica(0). The first group's items
		/// are cleared first, which also removes the placeholder item created in the designer.
		/// </summary>
		private void CaricaReti()
		{
			try
			{
				ClassAnagraficaReti AnagraficaReti = new ClassAnagraficaReti();
				
				Int32 imgindex = 0;

				ulbListaReti.Groups[0].Items.Clear();

				if (AnagraficaReti.Carica(0)==true) 
				{
					
					for(int i=0;i<AnagraficaReti.AnagraficaReti.Tables[0].Rows.Count;i++)
					{
						// Network Tipo picks the icon in imageList1: 1 gives image 0, 2 gives
						// image 1, and any other value falls back to image 0.
						switch (System.Convert.ToInt32(AnagraficaReti.AnagraficaReti.Tables[0].Rows[i]["Tipo"]))
						{
							case 1:
							{
								imgindex = 0;
								break;
							}
							case 2:
							{
								imgindex = 1;
								break;
							}
							default:
							{
								imgindex = 0;
								break;
							}
						}

						Infragistics.Win.UltraWinListBar.Item li1 = new Infragistics.Win.UltraWinListBar.Item();	
						li1.Appearance.TextVAlign = Infragistics.Win.VAlign.Bottom;
						li1.Appearance.ImageVAlign = Infragistics.Win.VAlign.Top;
						li1.Appearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
						li1.LargeImageIndex = imgindex;
						// The item key holds IDRete as text; ulbListaReti_ItemSelected converts it
						// back with Convert.ToInt32.
						li1.Key = AnagraficaReti.AnagraficaReti.Tables[0].Rows[i]["IDRete"].ToString();

						li1.Text = AnagraficaReti.AnagraficaReti.Tables[0].Rows[i]["Descrizione"].ToString();

						ulbListaReti.Groups[0].Items.Add(li1);
					}
				}
						
							    
			}
				
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
#endregion
		/// <summary>
		/// Network chosen in the list bar. It stays 0 until the first selection and is passed to
		/// the page and exception calls below.
		/// </summary>
		private int IDRete = 0;

		/// <summary>
		/// Stores the network, shows its name above the detail panel and reloads its units.
		/// </summary>
		private void ulbListaReti_ItemSelected(object sender, Infragistics.Win.UltraWinListBar.ItemEventArgs e)
		{
			pnlDettaglioRete.Visible = true;

			IDRete = System.Convert.ToInt32(e.Item.Key);

			lblDescrizioneRete.Text = e.Item.Text;

			CaricaCentrali(IDRete);
		}

		/// <summary>
		/// Cells 0 and 4 are IDCentrale and Tipo in the unit grid's column order.
		/// </summary>
		private void ugCentrali_AfterRowActivate(object sender, System.EventArgs e)
		{
			int IDCentrale = System.Convert.ToInt32(ugCentrali.ActiveRow.Cells[0].Value);
			int Tipo = System.Convert.ToInt32(ugCentrali.ActiveRow.Cells[4].Value);

			CaricaOggettiCentrale(IDCentrale,Tipo);
		}

		/// <summary>
		/// Reads only ugOggetti.ActiveRow and ignores its arguments, which is why the option
		/// handlers can call it with nulls to reload the states of the current object.
		/// </summary>
		private void ugOggetti_AfterRowActivate(object sender, System.EventArgs e)
		{
			ClassAnagraficaTemplate AnagraficaTemplate = new ClassAnagraficaTemplate();

			int IDCentrale = 0;
			int IDGruppoTemplate = 0;
			string Identificatore = "";
			
			// Cell 1 is IDCentrale and cell 4 is Identificatore in the object grid's column order.
			IDCentrale = System.Convert.ToInt32(ugOggetti.ActiveRow.Cells[1].Value);
			Identificatore = System.Convert.ToString(ugOggetti.ActiveRow.Cells[4].Value);

			bool blnRet = AnagraficaTemplate.Carica(0,Identificatore);
			
			if (blnRet == true)
			{
				// The group id comes from the first template row found for this identifier. If the
				// load returns false, group 0 is passed on to CaricaStati.
				IDGruppoTemplate = System.Convert.ToInt32(AnagraficaTemplate.AnagraficaTemplate.Tables[0].Rows[0]["IDGruppo"]);
				
			}
			
			CaricaStati(IDGruppoTemplate,Identificatore,IDCentrale);

		}

		/// <summary>
		/// Shows the option panel for the activated state and sets its controls from the row and
		/// the database. Setting chkWarningPage.Checked here also raises its CheckedChanged
		/// handler, but that handler only writes when the box differs from cell 6.
		/// </summary>
		private void ugStati_AfterRowActivate(object sender, System.EventArgs e)
		{
			try
			{
				MyModule cDatiGenerali = new MyModule();
				ClassDatabase ClassDatabase1 = new ClassDatabase(_DatiGlobali);

				int IDCentrale = 0;
				string nomestatoprec = "";
				string nomestato = "";
				string nomevalore = "";
				string Key = "";
				string strSound = "";
	
				bool Warning = false;
				bool oldWarningPage = false;


				// Cell 2 is the state key, cell 4 the object identifier, cell 5 the unit, cell 6
				// the warning flag and cell 9 the stored sound.
				nomestatoprec = System.Convert.ToString(ugStati.ActiveRow.Cells[2].Value);
				Key = System.Convert.ToString(ugStati.ActiveRow.Cells[4].Value);
				IDCentrale = System.Convert.ToInt32(ugStati.ActiveRow.Cells[5].Value);
				Warning = System.Convert.ToBoolean(ugStati.ActiveRow.Cells[6].Value);
				strSound = System.Convert.ToString(ugStati.ActiveRow.Cells[9].Value);

				string[] nomestatoval = new String[3];
				// The state key is split on '_' into state name and value; for example "Allarme_1"
				// gives name "Allarme" and value "1".
				nomestatoval = nomestatoprec.Split(new Char [] {'_'});
				
				if(nomestatoval.Length > 0)
				{
					nomestato = nomestatoval[0];
					nomevalore = nomestatoval[1];
				}
				
				// States with value "0" hide the blink option; any other value shows it, checked
				// from the database.
				if(nomevalore == "0")
				{
					chkBlinking.Visible = false;
				}
				else
				{
					chkBlinking.Visible = true;
					chkBlinking.Checked = ClassDatabase1.isBlinkingObject(Key, nomestato, nomevalore);
				}

				// oldWarningPage is an output of this call and chooses which of the two page
				// buttons is shown below.
				object strDefaultPage = ClassDatabase1.LoadPathPage(IDRete.ToString(), IDCentrale.ToString(), Key.ToString(), nomestato, nomevalore, ref oldWarningPage);

				pnlWarningPage.Visible = true;

				if (Warning == true)
				{
					if (oldWarningPage == true)
					{
						// btnNewHtml and btnDefaultHtml sit at the same position, so each branch
						// shows exactly one of them beside the editor button.
						btnDefaultHtml.Visible = false;
						btnNewHtml.Visible = true;
						btnEditroHtml.Visible = true;

					}
					else
					{
						btnDefaultHtml.Visible = true;
						btnNewHtml.Visible = false;
						btnEditroHtml.Visible = true;
					}
					
					lblFileWav.Visible = true;
					txtFileWav.Visible = true;
					btnBrowse.Visible = true;
					btnClearSound.Visible = true;
					btnPlay.Visible = true;
					

					if (strSound!="")
					{
						// The stored sound is relative and is shown appended to the data folder.
						// An empty value clears the box instead.
						txtFileWav.Text = cDatiGenerali.gPercorsoData() + "\\" + strSound;
					}
					else
					{
						txtFileWav.Text = "";
					}

					chkWarningPage.Checked = true;

					// Only a state with a warning gets an editor path; for other states gPath
					// keeps its last value, but the editor button is hidden then.
					strDefaultPage = cDatiGenerali.gPercorsoData1() + strDefaultPage;
					gPath = System.Convert.ToString(strDefaultPage);

				}
				else
				{
					btnDefaultHtml.Visible = false;
					btnNewHtml.Visible = false;
					btnEditroHtml.Visible = false;

					chkWarningPage.Checked = false;
					lblFileWav.Visible = false;
					txtFileWav.Visible = false;
					btnBrowse.Visible = false;
					btnClearSound.Visible = false;
					btnPlay.Visible = false;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		/// <summary>
		/// Buckets a point size into 1 to 7 with inclusive upper bounds 8, 10, 12, 14, 18, 24 and
		/// 100. For example, 12 gives 3 and 12.5 gives 4. Zero, negative sizes and sizes above 100
		/// give 1.
		/// </summary>
		private int ConvertiSize(float SizePt)
		{
			int szSize = 0;

			if ((SizePt>0 == true) &  (SizePt <=8 ==true))
			{
				szSize = 1;
			}
			else if ((SizePt>8   == true) &  (SizePt <=10 ==true))
			{
				szSize = 2;
			}
			else if ((SizePt>10   == true) &  (SizePt <=12 ==true))
			{
				szSize = 3;
			} 
			else if ((SizePt>12   == true) &  (SizePt <=14 ==true))
			{
				szSize = 4;
			} 
			else if ((SizePt>14   == true) &  (SizePt <=18 ==true))
			{
				szSize = 5;
			} 
			else if ((SizePt>18   == true) &  (SizePt <=24 ==true))
			{
				szSize = 6;
			} 
			else if ((SizePt>24   == true) &  (SizePt <=100 ==true))
			{
				szSize = 7;
			}
			else
			{
				szSize = 1;			
			}

			return szSize;
		}

		/// <summary>
		/// Acts only when the box disagrees with the row's stored flag in cell 6. That keeps
		/// programmatic updates from ugStati_AfterRowActivate from writing anything.
		/// </summary>
		private void chkWarningPage_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				byte StlErr = 0;

					byte ry = 0;

					if (ugStati.ActiveRow != null)
					{

						int index = ugStati.ActiveRow.Index;

						bool oldWarningPage = System.Convert.ToBoolean(ugStati.ActiveRow.Cells[6].Value);
										

						ClassAnagraficaGruppoTemplateControlli WarningPage = new ClassAnagraficaGruppoTemplateControlli();

						//** 20110524 - 4.13.10 Configuratore - schermata configurazione stati oggetti - quando imposto blink e pagina di avviso in alcuni casi mi va in errore sul database)

						//IDCentrale_Nome_Valore.html

						string[] IDCNV;
						string[] NV;

						string strIDCentrale = "";
						string strNome = "";
						string strValore = "";
						string strNomeOggetto = "";
						string strValoreOggetto = "";

						string nomestatoprec = System.Convert.ToString(ugStati.ActiveRow.Cells[2].Value);
						string Key = System.Convert.ToString(ugStati.ActiveRow.Cells[4].Value);
						string IDCentrale = System.Convert.ToString(ugStati.ActiveRow.Cells[5].Value);
						string strWarnning = System.Convert.ToString(ugStati.ActiveRow.Cells[7].Value);

						IDCNV = strWarnning.Split(new Char [] {'_'});
						NV = nomestatoprec.Split(new Char [] {'_'});

						// Proceeds only when KEY1 (cell 7) splits into unit, name and value, and
						// the state key splits into exactly two parts. Otherwise the click changes
						// nothing.
						if((IDCNV.Length == 3) && (NV.Length == 2))
						{

							strIDCentrale = IDCNV[0];
							strNome = IDCNV[1];
							strValore = IDCNV[2];


							// Turning the page on uses only the three KEY1 parts. The states are
							// then reloaded and the row at the saved index is re-activated, since
							// the reload rebuilt every row.
							if ((chkWarningPage.Checked == true) && (oldWarningPage == false))
							{
								WarningPage.SetWarningPage(strIDCentrale, strNome, strValore);
								this.ugOggetti_AfterRowActivate(null,null);
								this.ugStati.ActiveRow = this.ugStati.Rows[index];
							}
							else if (chkWarningPage.Checked == false)
							{
								if (oldWarningPage == true)
								{
									StlErr = 1;
									ry = 0;

									strNomeOggetto = NV[0];
									strValoreOggetto = NV[1];

									// Removal is tried at most twice and stops as soon as
									// DelWarningPage returns 0. The states are reloaded after
									// every attempt, so each retry reads the refreshed row.
									while((StlErr != 0) & (ry < 2))
									{
										StlErr = WarningPage.DelWarningPage(strIDCentrale, strNome, strValore, IDRete.ToString(), IDCentrale, Key, strNomeOggetto, strValoreOggetto);
										this.ugOggetti_AfterRowActivate(null,null);
										this.ugStati.ActiveRow = this.ugStati.Rows[index];
										ry += 1;
									}

								}
							}	
						}
					}
			
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Shown when LoadPathPage reported an existing page. It records an exception for this
		/// network, unit, object and state, then reloads and re-activates the same row index.
		/// </summary>
		private void btnNewHtml_Click(object sender, System.EventArgs e)
		{
			try
			{
				ClassAnagraficaGruppoTemplateControlli WarningPage = new ClassAnagraficaGruppoTemplateControlli();

				int index = this.ugStati.ActiveRow.Index;
						
				//** 20110524 - 4.13.10 Configuratore - schermata configurazione stati oggetti - quando imposto blink e pagina di avviso in alcuni casi mi va in errore sul database)
				//IDCentrale_Nome_Valore.html

				string strNomeOggetto = "";
				string strValoreOggetto = "";

				string nomestatoprec = System.Convert.ToString(ugStati.ActiveRow.Cells[2].Value);
				string Key = System.Convert.ToString(ugStati.ActiveRow.Cells[4].Value);
				string IDCentrale = System.Convert.ToString(ugStati.ActiveRow.Cells[5].Value);
				string strWarnning = System.Convert.ToString(ugStati.ActiveRow.Cells[7].Value);

				string[] IDCNV;
				string[] NV;

				string strIDCentrale = "";


				NV = nomestatoprec.Split(new Char [] {'_'});
				IDCNV = strWarnning.Split(new Char [] {'_'});

				strIDCentrale = IDCNV[0];
				strNomeOggetto = NV[0];
				strValoreOggetto = NV[1];

				// Key is the object identifier from cell 4, not the state key. The state name and
				// value come from splitting cell 2.
				WarningPage.SetWarningPageEccezione(IDRete.ToString(), IDCentrale, Key, strNomeOggetto, strValoreOggetto);
				this.ugOggetti_AfterRowActivate(null,null);
				this.ugStati.ActiveRow = this.ugStati.Rows[index];
											
			} 
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// The counterpart of btnNewHtml, shown when LoadPathPage reported no page. It removes the
		/// exception for the same five values and then reloads.
		/// </summary>
		private void btnDefaultHtml_Click(object sender, System.EventArgs e)
		{
			try
			{
				ClassAnagraficaGruppoTemplateControlli WarningPage = new ClassAnagraficaGruppoTemplateControlli();

				int index = this.ugStati.ActiveRow.Index;
						
				//** 20110524 - 4.13.10 Configuratore - schermata configurazione stati oggetti - quando imposto blink e pagina di avviso in alcuni casi mi va in errore sul database)
				//IDCentrale_Nome_Valore.html

				string strNomeOggetto = "";
				string strValoreOggetto = "";

				string nomestatoprec = System.Convert.ToString(ugStati.ActiveRow.Cells[2].Value);
				string Key = System.Convert.ToString(ugStati.ActiveRow.Cells[4].Value);
				string IDCentrale = System.Convert.ToString(ugStati.ActiveRow.Cells[5].Value);
				string strWarnning = System.Convert.ToString(ugStati.ActiveRow.Cells[7].Value);

				string[] IDCNV;
				string[] NV;

				string strIDCentrale = "";


				NV = nomestatoprec.Split(new Char [] {'_'});
				IDCNV = strWarnning.Split(new Char [] {'_'});

				strIDCentrale = IDCNV[0];
				strNomeOggetto = NV[0];
				strValoreOggetto = NV[1];

				WarningPage.RimuoviPaginaEccezione(IDRete.ToString(),IDCentrale, Key, strNomeOggetto, strValoreOggetto);
				this.ugOggetti_AfterRowActivate(null,null);
				this.ugStati.ActiveRow = this.ugStati.Rows[index];
				
				
			} 
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same guard as the warning box, against cell 8: writes happen only when the box differs
		/// from the stored blink flag.
		/// </summary>
		private void chkBlinking_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (ugStati.ActiveRow != null)
				{
						int index = ugStati.ActiveRow.Index;
			
						bool oldBlinking = System.Convert.ToBoolean(ugStati.ActiveRow.Cells[8].Value);

						ClassAnagraficaGruppoTemplateControlli Blinking = new ClassAnagraficaGruppoTemplateControlli();

						//** 20110524 - 4.13.10 Configuratore - schermata configurazione stati oggetti - quando imposto blink e pagina di avviso in alcuni casi mi va in errore sul database)
						//IDCentrale_Nome_Valore.html

						string[] IDCNV;
						string strIDCentrale = "";
						string strNome = "";
						string strValore= "";

						// Despite its name, strSound holds KEY1 from cell 7, which must split into
						// three parts for anything to be written.
						string strSound = System.Convert.ToString(ugStati.ActiveRow.Cells[7].Value);
						IDCNV = strSound.Split(new Char [] {'_'});

						if(IDCNV.Length == 3)
						{

							strIDCentrale = IDCNV[0];
							strNome = IDCNV[1];
							strValore = IDCNV[2];

							// After either write, the states are reloaded and the row at the saved
							// index is re-activated.
							if ((chkBlinking.Checked == true) && (oldBlinking == false))
							{
								Blinking.SetBlinkingObject(strIDCentrale, strNome, strValore);
								this.ugOggetti_AfterRowActivate(null,null);
								this.ugStati.ActiveRow = this.ugStati.Rows[index];
							}
							else if (chkBlinking.Checked == false)
							{
								if (oldBlinking == true)
								{
									Blinking.DelBlinkingObject(strIDCentrale, strNome, strValore);
									this.ugOggetti_AfterRowActivate(null,null);
									this.ugStati.ActiveRow = this.ugStati.Rows[index];
								}
							}
						}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		/// <summary>
		/// Opens the HTML editor modally on gPath, the page path built for the active state.
		/// </summary>
		private void btnEditroHtml_Click(object sender, System.EventArgs e)
		{


			frmEditorHTML1 FEdit1 = new frmEditorHTML1(this.gPath, _DatiGlobali);
			FEdit1.ShowDialog(this);
		}

		/// <summary>
		/// Plays only when the box is non-empty and names an existing file. Any exception is
		/// swallowed, so a bad file just stays silent.
		/// </summary>
		private void btnPlay_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (txtFileWav.Text.Trim() != "" && System.IO.File.Exists(txtFileWav.Text))
				{
					System.Media.SoundPlayer Wav = new System.Media.SoundPlayer();
					Wav.SoundLocation = txtFileWav.Text.Trim();   
					// SoundPlayer.Play loads and plays on another thread, so the form does not
					// wait for the sound to finish.
					Wav.Play();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies the chosen .wav into the data folder's Wav subfolder and stores its relative path
		/// for the active state. Cancelling the dialog does nothing.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				MyModule MyModule = new MyModule();
				string strFileName = "";
				string strFileOK = "";

				openFileDialog1.InitialDirectory = MyModule.gPercorsoData() + "\\Wav\\";
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					txtFileWav.Text = openFileDialog1.FileName;

					// Splitting on both separators takes the last segment as the file name. For
					// example, C:\Sounds\bell.wav gives bell.wav.
					string[] NomeFile = txtFileWav.Text.Split(new Char[] {'\\', '/'});
				
					if (NomeFile.Length > 0)
					{
						strFileName = NomeFile[NomeFile.Length-1];

						// The copy is skipped when the chosen file already sits at that
						// destination; otherwise an existing file of the same name is overwritten.
						if (txtFileWav.Text != MyModule.gPercorsoData() + "Wav" + System.IO.Path.DirectorySeparatorChar + strFileName)
						{
							System.IO.File.Copy(txtFileWav.Text, MyModule.gPercorsoData() + "Wav\\" +  strFileName,true);
						}
						
						// Only this relative form is stored. ugStati_AfterRowActivate prefixes the
						// data folder when it shows it.
						strFileOK = "\\Wav\\" + strFileName;
						
					}

					/*** Aggiornamento file wav nel database */
					if (ugStati.ActiveRow != null)
					{
						int index = ugStati.ActiveRow.Index;

						ClassAnagraficaGruppoTemplateControlli Sound = new ClassAnagraficaGruppoTemplateControlli();

						//** 20110524 - 4.13.10 Configuratore - schermata configurazione stati oggetti - quando imposto blink e pagina di avviso in alcuni casi mi va in errore sul database)
						//IDCentrale_Nome_Valore.html

						string[] IDCNV;
						string strIDCentrale = "";
						string strNome = "";
						string strValore= "";
	
						string strWarnning = System.Convert.ToString(ugStati.ActiveRow.Cells[7].Value);
						IDCNV = strWarnning.Split(new Char [] {'_'});

						if(IDCNV.Length == 3)
						{

							strIDCentrale = IDCNV[0];
							strNome = IDCNV[1];
							strValore = IDCNV[2];

							// The sound is written only when KEY1 has three parts, but the states
							// are reloaded in either case.
							Sound.SetSound(strIDCentrale, strNome, strValore, strFileOK);
						
						}

						Sound = null;

						this.ugOggetti_AfterRowActivate(null,null);
						this.ugStati.ActiveRow = this.ugStati.Rows[index];
					}

				}
			}
			catch
			{
				// Any failure in choosing, copying or storing empties the path box.
				txtFileWav.Text = "";
			}

		}

		/// <summary>
		/// Stores an empty sound for the active state, then reloads and re-activates the same row.
		/// Nothing happens when no state row is active.
		/// </summary>
		private void btnClearSound_Click(object sender, System.EventArgs e)
		{
			if (ugStati.ActiveRow != null)
			{
				int index = ugStati.ActiveRow.Index;

				ClassAnagraficaGruppoTemplateControlli Sound = new ClassAnagraficaGruppoTemplateControlli();

						//** 20110524 - 4.13.10 Configuratore - schermata configurazione stati oggetti - quando imposto blink e pagina di avviso in alcuni casi mi va in errore sul database)
						//IDCentrale_Nome_Valore.html

						string[] IDCNV;
						string strIDCentrale = "";
						string strNome = "";
						string strValore= "";
	
						string strWarnning = System.Convert.ToString(ugStati.ActiveRow.Cells[7].Value);
						IDCNV = strWarnning.Split(new Char [] {'_'});

						if(IDCNV.Length == 3)
						{

							strIDCentrale = IDCNV[0];
							strNome = IDCNV[1];
							strValore = IDCNV[2];

							Sound.SetSound(strIDCentrale, strNome, strValore, "");
						
						}

						Sound = null;

				this.ugOggetti_AfterRowActivate(null,null);
				this.ugStati.ActiveRow = this.ugStati.Rows[index];
			}
		}

	}

}
