/*
 * Runs a three-page wizard that builds a command for the link given at construction and saves it
 * through ClassAnagraficaLink.ModificaComando. Page 2 takes a description and a centrale. Page 3
 * takes an object row of that centrale, then either a command group and command or, for centrale
 * types 5, 6 and 7, one value per area. The combos refill in a chain through their ValueChanged
 * handlers: centrale fills objects, objects fill groups, groups fill commands. CurrentPage decides
 * which panel and buttons show. On Fine, the chosen IDs are resolved into address and code strings
 * before the record is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalmenexNetLib;

namespace SmartLookConfig
{
	public class frmInserisciComando : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container; Dispose releases it together with the components it holds.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMsg_1_1;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnAnnulla;
		private System.Windows.Forms.Label lblMsg_1_3;
		private System.Windows.Forms.Label lblMsg_1_2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblMsg_2_3;
		private System.Windows.Forms.Label lblMsg_2_1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblMsg_3_4;
		private System.Windows.Forms.Button btnFine;
		
		/// <summary>
		/// Page shown by Wizard_Page, starting at 1; button enabling keeps it within 1..3.
		/// </summary>
		private byte CurrentPage = 1;
		private System.Windows.Forms.Label lblMsg_2_2;
		private System.Windows.Forms.TextBox txtDescrizione;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbCentrale;
		private System.Windows.Forms.CheckBox chkModIns;
		private System.Windows.Forms.Panel pnlComandoNormale;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbComandi;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbGruppoComandi;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbOggetti;
		private System.Windows.Forms.Label lblMsg_3_3;
		private System.Windows.Forms.Label lblMsg_3_2;
		private System.Windows.Forms.Label lblMsg_3_1;
		private System.Windows.Forms.Panel pnlComandomacroInserimenti;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea15;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea14;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea13;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea12;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea11;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea10;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea9;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea8;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea7;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea6;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea5;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea4;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea3;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea2;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbArea1;
		private System.Windows.Forms.Label lblArea3;
		private System.Windows.Forms.Label lblArea2;
		private System.Windows.Forms.Label lblArea1;
		private System.Windows.Forms.Label lblArea5;
		private System.Windows.Forms.Label lblArea4;
		private System.Windows.Forms.Label lblArea8;
		private System.Windows.Forms.Label lblArea7;
		private System.Windows.Forms.Label lblArea6;
		private System.Windows.Forms.Label lblArea15;
		private System.Windows.Forms.Label lblArea14;
		private System.Windows.Forms.Label lblArea13;
		private System.Windows.Forms.Label lblArea12;
		private System.Windows.Forms.Label lblArea11;
		private System.Windows.Forms.Label lblArea10;
		private System.Windows.Forms.Label lblArea9;
		/// <summary>
		/// Link the command is attached to; converted with Convert.ToInt32 only when the record is
		/// saved.
		/// </summary>
		private string _IDLink;
		/// <summary>
		/// Supplies the localized string table used by CercaStringa and the language index passed
		/// to the group and command loaders.
		/// </summary>
		private globaldatatype _DatiGlobali;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInserisciComando));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMsg_1_3 = new System.Windows.Forms.Label();
            this.lblMsg_1_2 = new System.Windows.Forms.Label();
            this.lblMsg_1_1 = new System.Windows.Forms.Label();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbCentrale = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblMsg_2_2 = new System.Windows.Forms.Label();
            this.txtDescrizione = new System.Windows.Forms.TextBox();
            this.lblMsg_2_3 = new System.Windows.Forms.Label();
            this.lblMsg_2_1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlComandomacroInserimenti = new System.Windows.Forms.Panel();
            this.lblArea15 = new System.Windows.Forms.Label();
            this.lblArea14 = new System.Windows.Forms.Label();
            this.lblArea13 = new System.Windows.Forms.Label();
            this.lblArea12 = new System.Windows.Forms.Label();
            this.lblArea11 = new System.Windows.Forms.Label();
            this.lblArea10 = new System.Windows.Forms.Label();
            this.lblArea9 = new System.Windows.Forms.Label();
            this.lblArea8 = new System.Windows.Forms.Label();
            this.lblArea7 = new System.Windows.Forms.Label();
            this.lblArea6 = new System.Windows.Forms.Label();
            this.lblArea5 = new System.Windows.Forms.Label();
            this.lblArea4 = new System.Windows.Forms.Label();
            this.cmbArea15 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea14 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea13 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea12 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea11 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea10 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea9 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea8 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea7 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea6 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea5 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea4 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea3 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbArea1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblArea3 = new System.Windows.Forms.Label();
            this.lblArea2 = new System.Windows.Forms.Label();
            this.lblArea1 = new System.Windows.Forms.Label();
            this.pnlComandoNormale = new System.Windows.Forms.Panel();
            this.cmbComandi = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbGruppoComandi = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbOggetti = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblMsg_3_3 = new System.Windows.Forms.Label();
            this.lblMsg_3_2 = new System.Windows.Forms.Label();
            this.lblMsg_3_1 = new System.Windows.Forms.Label();
            this.chkModIns = new System.Windows.Forms.CheckBox();
            this.lblMsg_3_4 = new System.Windows.Forms.Label();
            this.btnFine = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCentrale)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlComandomacroInserimenti.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea1)).BeginInit();
            this.pnlComandoNormale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComandi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGruppoComandi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOggetti)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.lblMsg_1_3);
            this.panel1.Controls.Add(this.lblMsg_1_2);
            this.panel1.Controls.Add(this.lblMsg_1_1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(366, 224);
            this.panel1.TabIndex = 0;
            // 
            // lblMsg_1_3
            // 
            this.lblMsg_1_3.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_1_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_1_3.Location = new System.Drawing.Point(144, 198);
            this.lblMsg_1_3.Name = "lblMsg_1_3";
            this.lblMsg_1_3.Size = new System.Drawing.Size(190, 22);
            this.lblMsg_1_3.TabIndex = 2;
            this.lblMsg_1_3.Text = "Cliccare su Avanti per continuare";
            // 
            // lblMsg_1_2
            // 
            this.lblMsg_1_2.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_1_2.Location = new System.Drawing.Point(144, 93);
            this.lblMsg_1_2.Name = "lblMsg_1_2";
            this.lblMsg_1_2.Size = new System.Drawing.Size(205, 76);
            this.lblMsg_1_2.TabIndex = 1;
            this.lblMsg_1_2.Text = "Questo processo guiderà alla creazione di un nuovo comando sulle centrali definite" +
                " nelle reti.";
            // 
            // lblMsg_1_1
            // 
            this.lblMsg_1_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_1_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_1_1.Location = new System.Drawing.Point(145, 13);
            this.lblMsg_1_1.Name = "lblMsg_1_1";
            this.lblMsg_1_1.Size = new System.Drawing.Size(225, 79);
            this.lblMsg_1_1.TabIndex = 0;
            this.lblMsg_1_1.Text = "Benvenuto nel Wizad di inserimento di un nuovo comando";
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(121, 229);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(80, 21);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Text = "< Indietro";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(204, 229);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 21);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Avanti >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnulla.Location = new System.Drawing.Point(286, 229);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(80, 21);
            this.btnAnnulla.TabIndex = 3;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Controls.Add(this.cmbCentrale);
            this.panel2.Controls.Add(this.lblMsg_2_2);
            this.panel2.Controls.Add(this.txtDescrizione);
            this.panel2.Controls.Add(this.lblMsg_2_3);
            this.panel2.Controls.Add(this.lblMsg_2_1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(370, 224);
            this.panel2.TabIndex = 4;
            // 
            // cmbCentrale
            // 
            this.cmbCentrale.AutoSize = true;
            this.cmbCentrale.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbCentrale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCentrale.Location = new System.Drawing.Point(196, 102);
            this.cmbCentrale.Name = "cmbCentrale";
            this.cmbCentrale.Size = new System.Drawing.Size(167, 21);
            this.cmbCentrale.TabIndex = 1;
            this.cmbCentrale.ValueChanged += new System.EventHandler(this.cmbCentrale_ValueChanged);
            // 
            // lblMsg_2_2
            // 
            this.lblMsg_2_2.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_2.Location = new System.Drawing.Point(109, 101);
            this.lblMsg_2_2.Name = "lblMsg_2_2";
            this.lblMsg_2_2.Size = new System.Drawing.Size(79, 20);
            this.lblMsg_2_2.TabIndex = 4;
            this.lblMsg_2_2.Text = "Centrale";
            // 
            // txtDescrizione
            // 
            this.txtDescrizione.Location = new System.Drawing.Point(196, 72);
            this.txtDescrizione.Name = "txtDescrizione";
            this.txtDescrizione.Size = new System.Drawing.Size(168, 20);
            this.txtDescrizione.TabIndex = 0;
            // 
            // lblMsg_2_3
            // 
            this.lblMsg_2_3.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_3.Location = new System.Drawing.Point(144, 198);
            this.lblMsg_2_3.Name = "lblMsg_2_3";
            this.lblMsg_2_3.Size = new System.Drawing.Size(190, 22);
            this.lblMsg_2_3.TabIndex = 2;
            this.lblMsg_2_3.Text = "Cliccare su Avanti per continuare";
            // 
            // lblMsg_2_1
            // 
            this.lblMsg_2_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_1.Location = new System.Drawing.Point(109, 72);
            this.lblMsg_2_1.Name = "lblMsg_2_1";
            this.lblMsg_2_1.Size = new System.Drawing.Size(79, 20);
            this.lblMsg_2_1.TabIndex = 1;
            this.lblMsg_2_1.Text = "Descrizione";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.pnlComandomacroInserimenti);
            this.panel3.Controls.Add(this.pnlComandoNormale);
            this.panel3.Controls.Add(this.chkModIns);
            this.panel3.Controls.Add(this.lblMsg_3_4);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(367, 224);
            this.panel3.TabIndex = 5;
            // 
            // pnlComandomacroInserimenti
            // 
            this.pnlComandomacroInserimenti.AutoScroll = true;
            this.pnlComandomacroInserimenti.BackColor = System.Drawing.Color.Transparent;
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea15);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea14);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea13);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea12);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea11);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea10);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea9);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea8);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea7);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea6);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea5);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea4);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea15);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea14);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea13);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea12);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea11);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea10);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea9);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea8);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea7);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea6);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea5);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea4);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea3);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea2);
            this.pnlComandomacroInserimenti.Controls.Add(this.cmbArea1);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea3);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea2);
            this.pnlComandomacroInserimenti.Controls.Add(this.lblArea1);
            this.pnlComandomacroInserimenti.Location = new System.Drawing.Point(102, 30);
            this.pnlComandomacroInserimenti.Name = "pnlComandomacroInserimenti";
            this.pnlComandomacroInserimenti.Size = new System.Drawing.Size(268, 165);
            this.pnlComandomacroInserimenti.TabIndex = 13;
            this.pnlComandomacroInserimenti.Visible = false;
            // 
            // lblArea15
            // 
            this.lblArea15.BackColor = System.Drawing.Color.Transparent;
            this.lblArea15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea15.Location = new System.Drawing.Point(6, 281);
            this.lblArea15.Name = "lblArea15";
            this.lblArea15.Size = new System.Drawing.Size(117, 21);
            this.lblArea15.TabIndex = 41;
            this.lblArea15.Text = "Area 15";
            // 
            // lblArea14
            // 
            this.lblArea14.BackColor = System.Drawing.Color.Transparent;
            this.lblArea14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea14.Location = new System.Drawing.Point(6, 262);
            this.lblArea14.Name = "lblArea14";
            this.lblArea14.Size = new System.Drawing.Size(117, 21);
            this.lblArea14.TabIndex = 40;
            this.lblArea14.Text = "Area 14";
            // 
            // lblArea13
            // 
            this.lblArea13.BackColor = System.Drawing.Color.Transparent;
            this.lblArea13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea13.Location = new System.Drawing.Point(6, 242);
            this.lblArea13.Name = "lblArea13";
            this.lblArea13.Size = new System.Drawing.Size(117, 21);
            this.lblArea13.TabIndex = 39;
            this.lblArea13.Text = "Area 13";
            // 
            // lblArea12
            // 
            this.lblArea12.BackColor = System.Drawing.Color.Transparent;
            this.lblArea12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea12.Location = new System.Drawing.Point(6, 222);
            this.lblArea12.Name = "lblArea12";
            this.lblArea12.Size = new System.Drawing.Size(117, 21);
            this.lblArea12.TabIndex = 38;
            this.lblArea12.Text = "Area 12";
            // 
            // lblArea11
            // 
            this.lblArea11.BackColor = System.Drawing.Color.Transparent;
            this.lblArea11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea11.Location = new System.Drawing.Point(6, 202);
            this.lblArea11.Name = "lblArea11";
            this.lblArea11.Size = new System.Drawing.Size(117, 21);
            this.lblArea11.TabIndex = 37;
            this.lblArea11.Text = "Area 11";
            // 
            // lblArea10
            // 
            this.lblArea10.BackColor = System.Drawing.Color.Transparent;
            this.lblArea10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea10.Location = new System.Drawing.Point(6, 182);
            this.lblArea10.Name = "lblArea10";
            this.lblArea10.Size = new System.Drawing.Size(117, 21);
            this.lblArea10.TabIndex = 36;
            this.lblArea10.Text = "Area 10";
            // 
            // lblArea9
            // 
            this.lblArea9.BackColor = System.Drawing.Color.Transparent;
            this.lblArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea9.Location = new System.Drawing.Point(6, 162);
            this.lblArea9.Name = "lblArea9";
            this.lblArea9.Size = new System.Drawing.Size(117, 21);
            this.lblArea9.TabIndex = 35;
            this.lblArea9.Text = "Area 9";
            // 
            // lblArea8
            // 
            this.lblArea8.BackColor = System.Drawing.Color.Transparent;
            this.lblArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea8.Location = new System.Drawing.Point(3, 141);
            this.lblArea8.Name = "lblArea8";
            this.lblArea8.Size = new System.Drawing.Size(117, 21);
            this.lblArea8.TabIndex = 34;
            this.lblArea8.Text = "Area 8";
            // 
            // lblArea7
            // 
            this.lblArea7.BackColor = System.Drawing.Color.Transparent;
            this.lblArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea7.Location = new System.Drawing.Point(3, 122);
            this.lblArea7.Name = "lblArea7";
            this.lblArea7.Size = new System.Drawing.Size(117, 21);
            this.lblArea7.TabIndex = 33;
            this.lblArea7.Text = "Area 7";
            // 
            // lblArea6
            // 
            this.lblArea6.BackColor = System.Drawing.Color.Transparent;
            this.lblArea6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea6.Location = new System.Drawing.Point(3, 103);
            this.lblArea6.Name = "lblArea6";
            this.lblArea6.Size = new System.Drawing.Size(117, 21);
            this.lblArea6.TabIndex = 32;
            this.lblArea6.Text = "Area 6";
            // 
            // lblArea5
            // 
            this.lblArea5.BackColor = System.Drawing.Color.Transparent;
            this.lblArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea5.Location = new System.Drawing.Point(3, 83);
            this.lblArea5.Name = "lblArea5";
            this.lblArea5.Size = new System.Drawing.Size(117, 21);
            this.lblArea5.TabIndex = 31;
            this.lblArea5.Text = "Area 5";
            // 
            // lblArea4
            // 
            this.lblArea4.BackColor = System.Drawing.Color.Transparent;
            this.lblArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea4.Location = new System.Drawing.Point(3, 63);
            this.lblArea4.Name = "lblArea4";
            this.lblArea4.Size = new System.Drawing.Size(117, 21);
            this.lblArea4.TabIndex = 30;
            this.lblArea4.Text = "Area 4";
            // 
            // cmbArea15
            // 
            this.cmbArea15.AutoSize = true;
            this.cmbArea15.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea15.Location = new System.Drawing.Point(126, 279);
            this.cmbArea15.Name = "cmbArea15";
            this.cmbArea15.Size = new System.Drawing.Size(121, 21);
            this.cmbArea15.TabIndex = 28;
            // 
            // cmbArea14
            // 
            this.cmbArea14.AutoSize = true;
            this.cmbArea14.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea14.Location = new System.Drawing.Point(126, 260);
            this.cmbArea14.Name = "cmbArea14";
            this.cmbArea14.Size = new System.Drawing.Size(121, 21);
            this.cmbArea14.TabIndex = 27;
            // 
            // cmbArea13
            // 
            this.cmbArea13.AutoSize = true;
            this.cmbArea13.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea13.Location = new System.Drawing.Point(126, 240);
            this.cmbArea13.Name = "cmbArea13";
            this.cmbArea13.Size = new System.Drawing.Size(121, 21);
            this.cmbArea13.TabIndex = 26;
            // 
            // cmbArea12
            // 
            this.cmbArea12.AutoSize = true;
            this.cmbArea12.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea12.Location = new System.Drawing.Point(126, 220);
            this.cmbArea12.Name = "cmbArea12";
            this.cmbArea12.Size = new System.Drawing.Size(121, 21);
            this.cmbArea12.TabIndex = 25;
            // 
            // cmbArea11
            // 
            this.cmbArea11.AutoSize = true;
            this.cmbArea11.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea11.Location = new System.Drawing.Point(126, 200);
            this.cmbArea11.Name = "cmbArea11";
            this.cmbArea11.Size = new System.Drawing.Size(121, 21);
            this.cmbArea11.TabIndex = 24;
            // 
            // cmbArea10
            // 
            this.cmbArea10.AutoSize = true;
            this.cmbArea10.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea10.Location = new System.Drawing.Point(126, 180);
            this.cmbArea10.Name = "cmbArea10";
            this.cmbArea10.Size = new System.Drawing.Size(121, 21);
            this.cmbArea10.TabIndex = 23;
            // 
            // cmbArea9
            // 
            this.cmbArea9.AutoSize = true;
            this.cmbArea9.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea9.Location = new System.Drawing.Point(126, 160);
            this.cmbArea9.Name = "cmbArea9";
            this.cmbArea9.Size = new System.Drawing.Size(121, 21);
            this.cmbArea9.TabIndex = 22;
            // 
            // cmbArea8
            // 
            this.cmbArea8.AutoSize = true;
            this.cmbArea8.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea8.Location = new System.Drawing.Point(126, 141);
            this.cmbArea8.Name = "cmbArea8";
            this.cmbArea8.Size = new System.Drawing.Size(121, 21);
            this.cmbArea8.TabIndex = 21;
            // 
            // cmbArea7
            // 
            this.cmbArea7.AutoSize = true;
            this.cmbArea7.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea7.Location = new System.Drawing.Point(126, 122);
            this.cmbArea7.Name = "cmbArea7";
            this.cmbArea7.Size = new System.Drawing.Size(121, 21);
            this.cmbArea7.TabIndex = 20;
            // 
            // cmbArea6
            // 
            this.cmbArea6.AutoSize = true;
            this.cmbArea6.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea6.Location = new System.Drawing.Point(126, 103);
            this.cmbArea6.Name = "cmbArea6";
            this.cmbArea6.Size = new System.Drawing.Size(121, 21);
            this.cmbArea6.TabIndex = 19;
            // 
            // cmbArea5
            // 
            this.cmbArea5.AutoSize = true;
            this.cmbArea5.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea5.Location = new System.Drawing.Point(126, 83);
            this.cmbArea5.Name = "cmbArea5";
            this.cmbArea5.Size = new System.Drawing.Size(121, 21);
            this.cmbArea5.TabIndex = 18;
            // 
            // cmbArea4
            // 
            this.cmbArea4.AutoSize = true;
            this.cmbArea4.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea4.Location = new System.Drawing.Point(126, 63);
            this.cmbArea4.Name = "cmbArea4";
            this.cmbArea4.Size = new System.Drawing.Size(121, 21);
            this.cmbArea4.TabIndex = 17;
            // 
            // cmbArea3
            // 
            this.cmbArea3.AutoSize = true;
            this.cmbArea3.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea3.Location = new System.Drawing.Point(126, 43);
            this.cmbArea3.Name = "cmbArea3";
            this.cmbArea3.Size = new System.Drawing.Size(121, 21);
            this.cmbArea3.TabIndex = 16;
            // 
            // cmbArea2
            // 
            this.cmbArea2.AutoSize = true;
            this.cmbArea2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea2.Location = new System.Drawing.Point(126, 23);
            this.cmbArea2.Name = "cmbArea2";
            this.cmbArea2.Size = new System.Drawing.Size(121, 21);
            this.cmbArea2.TabIndex = 15;
            // 
            // cmbArea1
            // 
            this.cmbArea1.AutoSize = true;
            this.cmbArea1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbArea1.Location = new System.Drawing.Point(126, 3);
            this.cmbArea1.Name = "cmbArea1";
            this.cmbArea1.Size = new System.Drawing.Size(121, 21);
            this.cmbArea1.TabIndex = 14;
            // 
            // lblArea3
            // 
            this.lblArea3.BackColor = System.Drawing.Color.Transparent;
            this.lblArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea3.Location = new System.Drawing.Point(3, 43);
            this.lblArea3.Name = "lblArea3";
            this.lblArea3.Size = new System.Drawing.Size(117, 21);
            this.lblArea3.TabIndex = 13;
            this.lblArea3.Text = "Area 3";
            // 
            // lblArea2
            // 
            this.lblArea2.BackColor = System.Drawing.Color.Transparent;
            this.lblArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea2.Location = new System.Drawing.Point(3, 23);
            this.lblArea2.Name = "lblArea2";
            this.lblArea2.Size = new System.Drawing.Size(117, 21);
            this.lblArea2.TabIndex = 12;
            this.lblArea2.Text = "Area 2";
            // 
            // lblArea1
            // 
            this.lblArea1.BackColor = System.Drawing.Color.Transparent;
            this.lblArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea1.Location = new System.Drawing.Point(3, 3);
            this.lblArea1.Name = "lblArea1";
            this.lblArea1.Size = new System.Drawing.Size(117, 21);
            this.lblArea1.TabIndex = 11;
            this.lblArea1.Text = "Area 1";
            // 
            // pnlComandoNormale
            // 
            this.pnlComandoNormale.BackColor = System.Drawing.Color.Transparent;
            this.pnlComandoNormale.Controls.Add(this.cmbComandi);
            this.pnlComandoNormale.Controls.Add(this.cmbGruppoComandi);
            this.pnlComandoNormale.Controls.Add(this.cmbOggetti);
            this.pnlComandoNormale.Controls.Add(this.lblMsg_3_3);
            this.pnlComandoNormale.Controls.Add(this.lblMsg_3_2);
            this.pnlComandoNormale.Controls.Add(this.lblMsg_3_1);
            this.pnlComandoNormale.Location = new System.Drawing.Point(102, 49);
            this.pnlComandoNormale.Name = "pnlComandoNormale";
            this.pnlComandoNormale.Size = new System.Drawing.Size(268, 146);
            this.pnlComandoNormale.TabIndex = 12;
            // 
            // cmbComandi
            // 
            this.cmbComandi.AutoSize = true;
            this.cmbComandi.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbComandi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbComandi.Location = new System.Drawing.Point(75, 90);
            this.cmbComandi.Name = "cmbComandi";
            this.cmbComandi.Size = new System.Drawing.Size(189, 21);
            this.cmbComandi.TabIndex = 16;
            // 
            // cmbGruppoComandi
            // 
            this.cmbGruppoComandi.AutoSize = true;
            this.cmbGruppoComandi.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbGruppoComandi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGruppoComandi.Location = new System.Drawing.Point(75, 62);
            this.cmbGruppoComandi.Name = "cmbGruppoComandi";
            this.cmbGruppoComandi.Size = new System.Drawing.Size(189, 21);
            this.cmbGruppoComandi.TabIndex = 15;
            this.cmbGruppoComandi.ValueChanged += new System.EventHandler(this.cmbGruppoComandi_ValueChanged);
            // 
            // cmbOggetti
            // 
            this.cmbOggetti.AutoSize = true;
            this.cmbOggetti.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbOggetti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbOggetti.Location = new System.Drawing.Point(75, 35);
            this.cmbOggetti.Name = "cmbOggetti";
            this.cmbOggetti.Size = new System.Drawing.Size(189, 21);
            this.cmbOggetti.TabIndex = 14;
            this.cmbOggetti.ValueChanged += new System.EventHandler(this.cmbOggetti_ValueChanged);
            // 
            // lblMsg_3_3
            // 
            this.lblMsg_3_3.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_3.Location = new System.Drawing.Point(4, 91);
            this.lblMsg_3_3.Name = "lblMsg_3_3";
            this.lblMsg_3_3.Size = new System.Drawing.Size(79, 21);
            this.lblMsg_3_3.TabIndex = 13;
            this.lblMsg_3_3.Text = "Comando";
            // 
            // lblMsg_3_2
            // 
            this.lblMsg_3_2.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_2.Location = new System.Drawing.Point(4, 64);
            this.lblMsg_3_2.Name = "lblMsg_3_2";
            this.lblMsg_3_2.Size = new System.Drawing.Size(60, 21);
            this.lblMsg_3_2.TabIndex = 12;
            this.lblMsg_3_2.Text = "Gruppo";
            // 
            // lblMsg_3_1
            // 
            this.lblMsg_3_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_1.Location = new System.Drawing.Point(4, 37);
            this.lblMsg_3_1.Name = "lblMsg_3_1";
            this.lblMsg_3_1.Size = new System.Drawing.Size(60, 21);
            this.lblMsg_3_1.TabIndex = 11;
            this.lblMsg_3_1.Text = "Oggetto";
            // 
            // chkModIns
            // 
            this.chkModIns.BackColor = System.Drawing.Color.Transparent;
            this.chkModIns.Location = new System.Drawing.Point(109, 3);
            this.chkModIns.Name = "chkModIns";
            this.chkModIns.Size = new System.Drawing.Size(160, 24);
            this.chkModIns.TabIndex = 11;
            this.chkModIns.Text = "Macro Inserimento Aree";
            this.chkModIns.UseVisualStyleBackColor = false;
            this.chkModIns.Visible = false;
            this.chkModIns.CheckedChanged += new System.EventHandler(this.chkModIns_CheckedChanged);
            // 
            // lblMsg_3_4
            // 
            this.lblMsg_3_4.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_4.Location = new System.Drawing.Point(144, 198);
            this.lblMsg_3_4.Name = "lblMsg_3_4";
            this.lblMsg_3_4.Size = new System.Drawing.Size(190, 22);
            this.lblMsg_3_4.TabIndex = 2;
            this.lblMsg_3_4.Text = "Cliccare su Fine per terminare.";
            // 
            // btnFine
            // 
            this.btnFine.Location = new System.Drawing.Point(286, 229);
            this.btnFine.Name = "btnFine";
            this.btnFine.Size = new System.Drawing.Size(80, 21);
            this.btnFine.TabIndex = 6;
            this.btnFine.Text = "Fine";
            this.btnFine.UseVisualStyleBackColor = true;
            this.btnFine.Visible = false;
            this.btnFine.Click += new System.EventHandler(this.btnFine_Click);
            // 
            // frmInserisciComando
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(368, 262);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnFine);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInserisciComando";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wizard inserimento nuovo comando";
            this.Load += new System.EventHandler(this.frmInserisciMappa_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCentrale)).EndInit();
            this.panel3.ResumeLayout(false);
            this.pnlComandomacroInserimenti.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbArea1)).EndInit();
            this.pnlComandoNormale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbComandi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGruppoComandi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOggetti)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Only stores its arguments; localization and combo loading wait for Load, so _DatiGlobali
        /// must be set before the form is shown.
        /// </summary>
        public frmInserisciComando(string IDLink, globaldatatype DatiGlobali)
        {
            InitializeComponent();
            this._IDLink = IDLink;
            this._DatiGlobali = DatiGlobali;
        }
        
        /// <summary>
        /// Replaces the designer's Italian captions with strings 100–111 from section 20021 of the
        /// global string table.
        /// </summary>
        public void CaricaLingua()
        {
            
            this.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 100, true);

            this.btnPrev.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 101, true);
            this.btnNext.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 102, true);
            this.btnFine.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 103, true);
            this.btnAnnulla.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 104, true);

            this.lblMsg_1_1.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 105, true);
            this.lblMsg_1_2.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 106, true);
            this.lblMsg_1_3.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 107, true);

            this.lblMsg_2_1.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 108, true);
            this.lblMsg_2_2.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 109, true);
            // Reuses key 107, the same "click Next" text as page 1.
            this.lblMsg_2_3.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 107, true);

            this.chkModIns.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 110, true);
            this.lblMsg_3_4.Text = StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 111, true);
        }

        /// <summary>
        /// Order matters: captions first, then the centrale list (whose selection starts the combo
        /// cascade), then page 1 is shown.
        /// </summary>
        private void frmInserisciMappa_Load(object sender, System.EventArgs e)
        {
            this.CaricaLingua();
            this.CaricaCombo("CENTR", ref this.cmbCentrale, 0, "");
            this.Wizard_Page();
        }

        private void btnAnnulla_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills cmb from the source picked by mode, then selects the item whose value is sel, or
        /// the first item when sel is 0. Each item's data value is a string of IDs: "#"-joined
        /// where one ID is not enough, which is why readers split on '#'. Par1 is the parent ID as
        /// a string, converted with Convert.ToInt32 for the loaders that take it.
        /// </summary>
        private void CaricaCombo(string mode, ref Infragistics.Win.UltraWinEditors.UltraComboEditor cmb, int sel, string Par1)
        {

            switch (mode)
            {
                // Centrale items: data value IDCentrale, text Descrizione.
                case "CENTR":
                    ClassAnagraficaCentrale objclassanagraficacentrale1 = new ClassAnagraficaCentrale();

                    cmb.Items.Clear();
                    objclassanagraficacentrale1.Carica(0);
                    for (int Cont = 0; Cont <= objclassanagraficacentrale1.AnagraficaCentrale.Tables[0].Rows.Count - 1; Cont++)
                    {
                        cmb.Items.Add(System.Convert.ToString(objclassanagraficacentrale1.AnagraficaCentrale.Tables[0].Rows[Cont]["IDCentrale"]), System.Convert.ToString(objclassanagraficacentrale1.AnagraficaCentrale.Tables[0].Rows[Cont]["Descrizione"]));
                    }
                    if (sel != 0)
                    {
                        cmb.Value = sel;
                    }
                    else
                    {
                        cmb.SelectedIndex = 0;
                    }
                    break;
                // Object items for centrale Par1: data value "IDCentrale#IDRiga", e.g. "3#12",
                // which cmbOggetti_ValueChanged and btnFine_Click split back apart.
                case "OBJEC":
                    ClassAnagraficaRigheCentrali objclasslink1 = new ClassAnagraficaRigheCentrali();
                    cmb.Items.Clear();
                    objclasslink1.Carica(Convert.ToInt32(Par1));
                    for (int Cont = 0; Cont <= objclasslink1.AnagraficaRigheCentrali.Tables[0].Rows.Count - 1; Cont++)
                    {
                        cmb.Items.Add(System.Convert.ToString(objclasslink1.AnagraficaRigheCentrali.Tables[0].Rows[Cont]["IDCentrale"]) + "#" + System.Convert.ToString(objclasslink1.AnagraficaRigheCentrali.Tables[0].Rows[Cont]["IDRiga"]), System.Convert.ToString(objclasslink1.AnagraficaRigheCentrali.Tables[0].Rows[Cont]["Descrizione"]));
                    }
                    if (sel != 0)
                    {
                        cmb.Value = sel;
                    }
                    else
                    {
                        cmb.SelectedIndex = 0;
                    }
                    break;
                // Command groups for the template group Par1, with descriptions in the current
                // language; data value IDGruppo.
                case "GRUPP":
                    ClassAnagraficaGruppoAzioni objclassanagraficagruppoazioni1 = new ClassAnagraficaGruppoAzioni();
                    cmb.Items.Clear();
                    objclassanagraficagruppoazioni1.CaricaGruppiAzioniTemplate(Convert.ToInt32(Par1), this._DatiGlobali.indice_lingua);
                    for (int Cont = 0; Cont <= objclassanagraficagruppoazioni1.AnagraficaGruppoAzioni.Tables[0].Rows.Count - 1; Cont++)
                    {
                        cmb.Items.Add(System.Convert.ToString(objclassanagraficagruppoazioni1.AnagraficaGruppoAzioni.Tables[0].Rows[Cont]["IDGruppo"]), System.Convert.ToString(objclassanagraficagruppoazioni1.AnagraficaGruppoAzioni.Tables[0].Rows[Cont]["DescrizioneBreve"]));
                    }
                    if (sel != 0)
                    {
                        cmb.Value = sel;
                    }
                    else
                    {
                        cmb.SelectedIndex = 0;
                    }
                    break;
                // Commands of group Par1: data value "IDGruppoTemplate#IDGruppoComandi#IDAzione",
                // three parts that btnFine_Click reads as cmd[0..2].
                case "COMAN":
                    ClassAnagraficaGruppoTemplateAzioni objclassanagraficagruppotemplateazioni1 = new ClassAnagraficaGruppoTemplateAzioni();
                    cmb.Items.Clear();
                    objclassanagraficagruppotemplateazioni1.Carica(0, Convert.ToInt32(Par1), 0, this._DatiGlobali.indice_lingua);
                    for (int Cont = 0; Cont <= objclassanagraficagruppotemplateazioni1.AnagraficaGruppoTemplateAzioni.Tables[0].Rows.Count - 1; Cont++)
                    {
                        cmb.Items.Add(System.Convert.ToString(objclassanagraficagruppotemplateazioni1.AnagraficaGruppoTemplateAzioni.Tables[0].Rows[Cont]["IDGruppoTemplate"]) + "#" + System.Convert.ToString(objclassanagraficagruppotemplateazioni1.AnagraficaGruppoTemplateAzioni.Tables[0].Rows[Cont]["IDGruppoComandi"]) + "#" + System.Convert.ToString(objclassanagraficagruppotemplateazioni1.AnagraficaGruppoTemplateAzioni.Tables[0].Rows[Cont]["IDAzione"]), System.Convert.ToString(objclassanagraficagruppotemplateazioni1.AnagraficaGruppoTemplateAzioni.Tables[0].Rows[Cont]["DescrizioneBreve"]));
                    }
                    if (sel != 0)
                    {
                        cmb.Value = sel;
                    }
                    else
                    {
                        cmb.SelectedIndex = 0;
                    }
                    break;
                // Fixed list of five localized options (section 20022, keys 100–104) with values 0
                // to 4; each becomes one digit of the macro address built in btnFine_Click.
                case "AREEINS":
                    cmb.Items.Clear();
                    cmb.Items.Add(0, StringheFunct.CercaStringa(20022, this._DatiGlobali.StringheGlobali, 100, true));
                    cmb.Items.Add(1, StringheFunct.CercaStringa(20022, this._DatiGlobali.StringheGlobali, 101, true));
                    cmb.Items.Add(2, StringheFunct.CercaStringa(20022, this._DatiGlobali.StringheGlobali, 102, true));
                    cmb.Items.Add(3, StringheFunct.CercaStringa(20022, this._DatiGlobali.StringheGlobali, 103, true));
                    cmb.Items.Add(4, StringheFunct.CercaStringa(20022, this._DatiGlobali.StringheGlobali, 104, true));
                    if (sel != 0)
                    {
                        cmb.Value = sel;
                    }
                    else
                    {
                        cmb.SelectedIndex = 0;
                    }
                    break;
            }

        }
        /// <summary>
        /// Shows exactly one of the three panels for CurrentPage. A value outside 1..3 matches no
        /// case and leaves the screen unchanged.
        /// </summary>
        private void Wizard_Page()
        {
            switch (CurrentPage)
            {
                case 1:
                    panel1.Visible = true;
                    panel2.Visible = false;
                    panel3.Visible = false;
                    // Disabling Back on page 1 and Next on page 3 is what keeps CurrentPage from
                    // leaving 1..3.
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
                    panel1.Visible = false;
                    panel2.Visible = false;
                    panel3.Visible = true;
                    btnPrev.Enabled = true;
                    btnNext.Enabled = false;
                    // Cancel is disabled on the last page; Fine sits at the same position as
                    // Cancel and takes its place there.
                    btnAnnulla.Enabled = false;
                    btnFine.Visible = true;
                    break;
            }
        }
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            CurrentPage += 1;
            Wizard_Page();
        }

        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            CurrentPage--;
            Wizard_Page();
        }

        /// <summary>
        /// Validates, resolves the selected IDs into the strings stored on the link record, saves
        /// it, then closes the form.
        /// </summary>
        private void btnFine_Click(object sender, System.EventArgs e)
        {
            // Macro mode does not use the group and command combos, so only normal mode requires
            // them to have a selection.
            bool CampiValidi = true;
            if (this.chkModIns.Checked)
            {
                if (this.txtDescrizione.Text == "" || cmbCentrale.SelectedIndex == -1 || cmbOggetti.SelectedIndex == -1)
                {
                    CampiValidi = false;
                }
            }
            else
            {
                if (this.txtDescrizione.Text == "" || cmbCentrale.SelectedIndex == -1 || cmbOggetti.SelectedIndex == -1 || cmbGruppoComandi.SelectedIndex == -1 || cmbComandi.SelectedIndex == -1)
                {
                    CampiValidi = false;
                }
            }
            if (!CampiValidi)
            {
                MessageBox.Show(StringheFunct.CercaStringa(20021, this._DatiGlobali.StringheGlobali, 112, true));
                // Invalid input sends the user back to page 1 instead of closing, so the entries
                // can be corrected.
                CurrentPage = 1;
                this.Wizard_Page();
                return;
            }
            try
            {
                ClassAnagraficaRigheCentrali objRighe = new ClassAnagraficaRigheCentrali();
                ClassAnagraficaCentrale objCentrale = new ClassAnagraficaCentrale();
                ClassAnagraficaTemplate objTemplate = new ClassAnagraficaTemplate();
                ClassAnagraficaLink objLink = new ClassAnagraficaLink();
                ClassAnagraficaGruppoAzioni objGruppo = new ClassAnagraficaGruppoAzioni();
                ClassAnagraficaGruppoTemplateAzioni objComando = new ClassAnagraficaGruppoTemplateAzioni();
                ClassAnagraficaLink.UDT_AnagraficaLink objRecord = new ClassAnagraficaLink.UDT_AnagraficaLink();

                string CMD_IDCentrale = "";
                string CMD_IDRiga = "";
                string CMD_IndCentrale = "";
                string CMD_IDTemplate = "";
                string CMD_Address = "";
                string CMD_IDGruppo = "";
                string CMD_IDTemplateGruppo = "";
                string CMD_IDGruppoComandi = "";
                string CMD_IDAzione = "";
                bool tst;
                bool tst1;
                bool tst2;
                bool tst3;
                bool tst4;
                string[] cmd;

                // The object's "IDCentrale#IDRiga" value gives the centrale and row IDs; the row
                // ID is used only by the normal branch.
                cmd = cmbOggetti.SelectedItem.DataValue.ToString().Split(new char[] { '#' });

                CMD_IDCentrale = cmd[0];
                CMD_IDRiga = cmd[1];

                if (chkModIns.Checked)
                {
                    // Macro commands store the fixed template code "00".
                    CMD_IDTemplate = "00";
                    tst = objCentrale.Carica(Convert.ToInt32(cmbCentrale.SelectedItem.DataValue.ToString()));
                    if (tst)
                    {
                        CMD_Address = "";

                        // Builds a 15-character address with area 15 leftmost. Each shown area
                        // combo adds its 0–4 value in front; a hidden one adds "0". For example,
                        // with only areas 1 and 2 shown and set to 2 and 1, the loop gives "2",
                        // then "12", then 13 zeros in front: "000000000000012".
                        for (int ccont = 0; ccont < 15; ccont++)
                        {
                            Infragistics.Win.UltraWinEditors.UltraComboEditor cmb;
                            cmb = (Infragistics.Win.UltraWinEditors.UltraComboEditor)this.pnlComandomacroInserimenti.Controls.Find("cmbArea" + (ccont + 1).ToString(), false)[0];
                            // Visible is only true while the parent panels are shown as well; this
                            // relies on Fine being clicked on page 3 with the macro panel showing.
                            if (cmb.Visible)
                            {
                                CMD_Address = cmb.Value + CMD_Address;
                            }
                            else
                            {
                                CMD_Address = "0" + CMD_Address;
                            }
                        }

                        // Row 0 is the centrale loaded above by its selected ID.
                        CMD_IndCentrale = objCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Indirizzo"].ToString();

                        objRecord.IDLink = System.Convert.ToInt32(this._IDLink);
                        objRecord.Descrizione = txtDescrizione.Text;
                        objRecord.CMD_IDCentrale = cmbCentrale.SelectedItem.DataValue.ToString();
                        objRecord.CMD_IndCentrale = CMD_IndCentrale;
                        objRecord.CMD_IDTemplate = CMD_IDTemplate;
                        objRecord.CMD_Address = CMD_Address;
                        // Macro commands have no group or command code, so both are stored as "0".
                        objRecord.CMD_GrpComando = "0";
                        objRecord.CMD_Comando = "0";
                        objLink.UDTAnagraficaLink = objRecord;
                        // Nothing is saved when the centrale fails to load; the form still closes
                        // below.
                        objLink.ModificaComando();
                    }
                }
                else
                {
                    // The three parts of the command's "#"-joined value. IDGruppoComandi is reused
                    // below to hold the command code.
                    cmd = cmbComandi.SelectedItem.DataValue.ToString().Split(new char[] { '#' });
                    CMD_IDTemplateGruppo = cmd[0];
                    CMD_IDGruppoComandi = cmd[1];
                    CMD_IDAzione = cmd[2];
                    // All five lookups run first; the record is written only if every one of them
                    // returned true.
                    tst = objCentrale.Carica(Convert.ToInt32(cmbCentrale.SelectedItem.DataValue.ToString()));
                    tst1 = objRighe.Carica(CMD_IDCentrale, CMD_IDRiga);
                    if (tst)
                    {
                        if (tst1)
                        {
                            // The centrale gives the stored address; the object row gives the
                            // template to look up next.
                            CMD_IndCentrale = objCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Indirizzo"].ToString();
                            CMD_IDTemplate = objRighe.AnagraficaRigheCentrali.Tables[0].Rows[0]["IDTemplate"].ToString();
                        }
                    }
                    tst2 = objTemplate.Carica(Convert.ToInt32(CMD_IDTemplate), "");
                    if (tst2)
                    {
                        // The template's Identificatore becomes the command address, and its
                        // IDGruppo replaces the template ID that is saved.
                        CMD_Address = objTemplate.AnagraficaTemplate.Tables[0].Rows[0]["Identificatore"].ToString();
                        CMD_IDTemplate = objTemplate.AnagraficaTemplate.Tables[0].Rows[0]["IDGruppo"].ToString();
                    }
                    // The selected command group is turned into the CodiceGruppo that is stored.
                    tst3 = objGruppo.Carica(Convert.ToInt32(cmbGruppoComandi.SelectedItem.DataValue.ToString()));
                    if (tst3)
                    {
                        CMD_IDGruppo = objGruppo.AnagraficaGruppoAzioni.Tables[0].Rows[0]["CodiceGruppo"].ToString();
                    }

                    tst4 = objComando.Carica(Convert.ToInt32(CMD_IDTemplateGruppo), Convert.ToInt32(CMD_IDGruppoComandi), Convert.ToInt32(CMD_IDAzione), this._DatiGlobali.indice_lingua);
                    if (tst4)
                    {
                        // CMD_IDGruppoComandi now holds the command's Comando code, which is saved
                        // as CMD_Comando.
                        CMD_IDGruppoComandi = objComando.AnagraficaGruppoTemplateAzioni.Tables[0].Rows[0]["Comando"].ToString();
                    }
                    if (tst)
                    {
                        if (tst1)
                        {
                            if (tst2)
                            {
                                if (tst3)
                                {
                                    if (tst4)
                                    {

                                        objRecord.IDLink = System.Convert.ToInt32(this._IDLink);
                                        objRecord.Descrizione = txtDescrizione.Text;
                                        objRecord.CMD_IDCentrale = cmbCentrale.SelectedItem.DataValue.ToString();
                                        objRecord.CMD_IndCentrale = CMD_IndCentrale;
                                        objRecord.CMD_IDTemplate = CMD_IDTemplate;
                                        objRecord.CMD_Address = CMD_Address;
                                        objRecord.CMD_GrpComando = CMD_IDGruppo;
                                        objRecord.CMD_Comando = CMD_IDGruppoComandi;
                                        objLink.UDTAnagraficaLink = objRecord;
                                        objLink.ModificaComando();
                                    }
                                }
                            }
                        }
                    }


                }
                objLink = null;

            }
            catch (Exception ex)
            {
                // Any failure while loading or saving is shown as its message; the form then
                // closes anyway.
                MessageBox.Show(ex.Message.ToString());
            }
            this.Close();
        }
        /// <summary>
        /// Runs whenever the centrale changes. It reloads that centrale's objects and decides
        /// whether macro area entry is offered.
        /// </summary>
        private void cmbCentrale_ValueChanged(object sender, System.EventArgs e)
        {
            ClassAnagraficaCentrale objCentrale = new ClassAnagraficaCentrale();
            ClassAnagraficaRigheCentrali objRighe = new ClassAnagraficaRigheCentrali();
            bool tst;
            // Refilling the objects triggers cmbOggetti_ValueChanged, which refills the groups and
            // commands.
            CaricaCombo("OBJEC", ref this.cmbOggetti, 0, this.cmbCentrale.SelectedItem.DataValue.ToString());
            tst = objCentrale.Carica(Convert.ToInt32(this.cmbCentrale.SelectedItem.DataValue));
            if (tst)
            {
                // Only centrale types "5", "6" and "7" get the macro area option.
                if (objCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"].ToString() == "5" || objCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"].ToString() == "6" || objCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"].ToString() == "7")
                {
                    // Hides every area label and combo first, so areas left over from a previously
                    // selected centrale stay hidden; btnFine_Click writes "0" for each hidden
                    // area.
                    foreach (Control ctr in this.pnlComandomacroInserimenti.Controls)
                    {
                        ctr.Visible = false;
                    }

                    tst = objRighe.CaricaSoloAree(Convert.ToInt32(this.cmbCentrale.SelectedItem.DataValue), objCentrale.AnagraficaCentrale.Tables[0].Rows[0]["Tipo"].ToString());

                    // Row n (counting from 0) maps to the controls named lblArea(n+1) and
                    // cmbArea(n+1), which are found by name among the macro panel's direct
                    // children.
                    for (int cont = 0; cont <= objRighe.AnagraficaRigheCentrali.Tables[0].Rows.Count - 1; cont++)
                    {
                        Label lbl;
                        lbl = (Label)this.pnlComandomacroInserimenti.Controls.Find("lblArea" + (cont + 1).ToString(), false)[0];
                        lbl.Text = objRighe.AnagraficaRigheCentrali.Tables[0].Rows[cont]["Descrizione"].ToString();
                        lbl.Visible = true;
                        Infragistics.Win.UltraWinEditors.UltraComboEditor cmb;
                        cmb = (Infragistics.Win.UltraWinEditors.UltraComboEditor)this.pnlComandomacroInserimenti.Controls.Find("cmbArea" + (cont + 1).ToString(), false)[0];
                        cmb.Visible = true;
                        // Each shown area combo gets the five fixed options, with the first one
                        // selected.
                        CaricaCombo("AREEINS", ref cmb, 0, "");
                    }
                    this.chkModIns.Visible = true;
                }
                else
                {
                    // Unchecking first fires chkModIns_CheckedChanged, which brings back the
                    // normal command panel before the checkbox is hidden.
                    this.chkModIns.Checked = false;
                    this.chkModIns.Visible = false;
                }
            }
            else
            {
                this.chkModIns.Checked = false;
                this.chkModIns.Visible = false;
            }
        }
        /// <summary>
        /// Reloads the command groups for the template of the selected object row, then the
        /// commands of the first group. When any step finds nothing, both lists are cleared.
        /// </summary>
        private void cmbOggetti_ValueChanged(object sender, System.EventArgs e)
        {

            ClassAnagraficaRigheCentrali objclasslinks = new ClassAnagraficaRigheCentrali();
            ClassAnagraficaTemplate objclassanagraficatemplate1 = new ClassAnagraficaTemplate();
            ClassAnagraficaGruppoTemplateAzioni objclassanagraficagruppotemplateazioni1 = new ClassAnagraficaGruppoTemplateAzioni();
            string CMD_IDCentrale = "";
            string CMD_IDRiga = "";
            string CMD_IDTemplate = "";
            // No selection happens when the object list is empty or was just cleared.
            if (this.cmbOggetti.SelectedItem == null)
            {
                this.cmbGruppoComandi.Items.Clear();
                this.cmbComandi.Items.Clear();
                return;
            }
            string Par = this.cmbOggetti.SelectedItem.DataValue.ToString();
            string[] cmd = Par.Split(new char[] { '#' });
            bool tst = false;


            CMD_IDCentrale = cmd[0];
            CMD_IDRiga = cmd[1];
            // Row lookup by centrale and row ID. Its IDTemplate leads to the template, and the
            // template's IDGruppo selects which command groups to list.
            tst = objclasslinks.Carica(CMD_IDCentrale, CMD_IDRiga);
            if (tst)
            {
                CMD_IDTemplate = objclasslinks.AnagraficaRigheCentrali.Tables[0].Rows[0]["IDTemplate"].ToString();
                tst = objclassanagraficatemplate1.Carica(Convert.ToInt32(CMD_IDTemplate), "");
                if (tst)
                {
                    CaricaCombo("GRUPP", ref this.cmbGruppoComandi, 0, objclassanagraficatemplate1.AnagraficaTemplate.Tables[0].Rows[0]["IDGruppo"].ToString());
                    // An empty group list leaves no selection, so the command list is cleared
                    // instead of being loaded.
                    if (this.cmbGruppoComandi.SelectedItem == null)
                    {
                        this.cmbComandi.Items.Clear();                       
                    }
                    else
                    {
                        CaricaCombo("COMAN", ref this.cmbComandi, 0, this.cmbGruppoComandi.SelectedItem.DataValue.ToString());
                    }
                }
                else
                {
                    this.cmbGruppoComandi.Items.Clear();
                    this.cmbComandi.Items.Clear();
                }
            }
            else
            {
                this.cmbGruppoComandi.Items.Clear();
                this.cmbComandi.Items.Clear();
            }
        }
        /// <summary>
        /// Keeps the command list in step with the selected group, and clears it when no group is
        /// selected.
        /// </summary>
        private void cmbGruppoComandi_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.cmbGruppoComandi.SelectedItem == null)
            {
                this.cmbComandi.Items.Clear();
                return;
            }
          CaricaCombo("COMAN", ref this.cmbComandi, 0, this.cmbGruppoComandi.SelectedItem.DataValue.ToString());
        }

        /// <summary>
        /// Switches page 3 between the normal command fields and the macro area fields. This also
        /// decides which validation and save branch btnFine_Click takes.
        /// </summary>
        private void chkModIns_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkModIns.Checked)
            {
                pnlComandoNormale.Visible = false;
                pnlComandomacroInserimenti.Visible = true;

            }
            else
            {
                pnlComandoNormale.Visible = true;
                pnlComandomacroInserimenti.Visible = false;
            }
        }
	}
}
