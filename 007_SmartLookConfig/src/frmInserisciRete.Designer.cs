namespace SmartLookConfig
{
    partial class frmInserisciRete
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInserisciRete));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMsg_1_3 = new System.Windows.Forms.Label();
            this.lblMsg_1_2 = new System.Windows.Forms.Label();
            this.lblMsg_1_1 = new System.Windows.Forms.Label();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbTipoCentrale = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtDescrizioneRete = new System.Windows.Forms.TextBox();
            this.cmbTipoRete = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblMsg_2_4 = new System.Windows.Forms.Label();
            this.lblMsg_2_3 = new System.Windows.Forms.Label();
            this.lblMsg_2_2 = new System.Windows.Forms.Label();
            this.lblMsg_2_5 = new System.Windows.Forms.Label();
            this.lblMsg_2_1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlCOM = new System.Windows.Forms.Panel();
            this.ucbCOM = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblCOM = new System.Windows.Forms.Label();
            this.pnlSLanSI = new System.Windows.Forms.Panel();
            this.nudSLanPort_SI = new System.Windows.Forms.NumericUpDown();
            this.btnMostraPwdSLanSI = new System.Windows.Forms.Button();
            this.chkCrypt_SI = new System.Windows.Forms.CheckBox();
            this.mtbSLanIP_SI = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtSLanPass_SI = new System.Windows.Forms.TextBox();
            this.lblLanPASS_SI = new System.Windows.Forms.Label();
            this.lblLanIP_SI = new System.Windows.Forms.Label();
            this.pnlSLan = new System.Windows.Forms.Panel();
            this.nudSLanPort = new System.Windows.Forms.NumericUpDown();
            this.btnMostraPwdSLan = new System.Windows.Forms.Button();
            this.mtbSLanIP = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtSLanPass = new System.Windows.Forms.TextBox();
            this.txtSLanUser = new System.Windows.Forms.TextBox();
            this.lblLanPASS = new System.Windows.Forms.Label();
            this.lblLanUSER = new System.Windows.Forms.Label();
            this.lblLanIP = new System.Windows.Forms.Label();
            this.cmbTipoConnessione = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblGTipoConnessione = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFine = new System.Windows.Forms.Button();
            this.txtSLanCryptPass_SI = new System.Windows.Forms.TextBox();
            this.btnMostraCryptPwdSLanSI = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoCentrale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoRete)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlCOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucbCOM)).BeginInit();
            this.pnlSLanSI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort_SI)).BeginInit();
            this.pnlSLan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoConnessione)).BeginInit();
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
            this.panel1.Size = new System.Drawing.Size(370, 224);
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
            this.lblMsg_1_2.Location = new System.Drawing.Point(128, 109);
            this.lblMsg_1_2.Name = "lblMsg_1_2";
            this.lblMsg_1_2.Size = new System.Drawing.Size(239, 60);
            this.lblMsg_1_2.TabIndex = 1;
            this.lblMsg_1_2.Text = "Questo processo guiderà alla creazione di una rete SmartLook.";
            // 
            // lblMsg_1_1
            // 
            this.lblMsg_1_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_1_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_1_1.Location = new System.Drawing.Point(145, 13);
            this.lblMsg_1_1.Name = "lblMsg_1_1";
            this.lblMsg_1_1.Size = new System.Drawing.Size(225, 79);
            this.lblMsg_1_1.TabIndex = 0;
            this.lblMsg_1_1.Text = "Benvenuto nel Wizad di creazione di una nuova rete.";
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(124, 229);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(80, 21);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Text = "< Indietro";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(206, 229);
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
            this.btnAnnulla.Location = new System.Drawing.Point(290, 229);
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
            this.panel2.Controls.Add(this.cmbTipoCentrale);
            this.panel2.Controls.Add(this.txtDescrizioneRete);
            this.panel2.Controls.Add(this.cmbTipoRete);
            this.panel2.Controls.Add(this.lblMsg_2_4);
            this.panel2.Controls.Add(this.lblMsg_2_3);
            this.panel2.Controls.Add(this.lblMsg_2_2);
            this.panel2.Controls.Add(this.lblMsg_2_5);
            this.panel2.Controls.Add(this.lblMsg_2_1);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(370, 224);
            this.panel2.TabIndex = 4;
            // 
            // cmbTipoCentrale
            // 
            this.cmbTipoCentrale.AutoSize = true;
            this.cmbTipoCentrale.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbTipoCentrale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoCentrale.Location = new System.Drawing.Point(195, 133);
            this.cmbTipoCentrale.Name = "cmbTipoCentrale";
            this.cmbTipoCentrale.Size = new System.Drawing.Size(164, 21);
            this.cmbTipoCentrale.TabIndex = 30;
            // 
            // txtDescrizioneRete
            // 
            this.txtDescrizioneRete.Location = new System.Drawing.Point(195, 109);
            this.txtDescrizioneRete.MaxLength = 254;
            this.txtDescrizioneRete.Name = "txtDescrizioneRete";
            this.txtDescrizioneRete.Size = new System.Drawing.Size(164, 20);
            this.txtDescrizioneRete.TabIndex = 29;
            // 
            // cmbTipoRete
            // 
            this.cmbTipoRete.AutoSize = true;
            this.cmbTipoRete.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbTipoRete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoRete.Location = new System.Drawing.Point(195, 85);
            this.cmbTipoRete.Name = "cmbTipoRete";
            this.cmbTipoRete.Size = new System.Drawing.Size(164, 21);
            this.cmbTipoRete.TabIndex = 28;
            this.cmbTipoRete.ValueChanged += new System.EventHandler(this.cmbTipoRete_ValueChanged);
            // 
            // lblMsg_2_4
            // 
            this.lblMsg_2_4.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_4.Location = new System.Drawing.Point(110, 133);
            this.lblMsg_2_4.Name = "lblMsg_2_4";
            this.lblMsg_2_4.Size = new System.Drawing.Size(94, 36);
            this.lblMsg_2_4.TabIndex = 5;
            this.lblMsg_2_4.Text = "Centrale principale";
            // 
            // lblMsg_2_3
            // 
            this.lblMsg_2_3.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_3.Location = new System.Drawing.Point(110, 110);
            this.lblMsg_2_3.Name = "lblMsg_2_3";
            this.lblMsg_2_3.Size = new System.Drawing.Size(94, 24);
            this.lblMsg_2_3.TabIndex = 4;
            this.lblMsg_2_3.Text = "Descrizione";
            // 
            // lblMsg_2_2
            // 
            this.lblMsg_2_2.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_2.Location = new System.Drawing.Point(108, 88);
            this.lblMsg_2_2.Name = "lblMsg_2_2";
            this.lblMsg_2_2.Size = new System.Drawing.Size(96, 24);
            this.lblMsg_2_2.TabIndex = 3;
            this.lblMsg_2_2.Text = "Tipo rete";
            // 
            // lblMsg_2_5
            // 
            this.lblMsg_2_5.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_5.Location = new System.Drawing.Point(144, 198);
            this.lblMsg_2_5.Name = "lblMsg_2_5";
            this.lblMsg_2_5.Size = new System.Drawing.Size(190, 22);
            this.lblMsg_2_5.TabIndex = 2;
            this.lblMsg_2_5.Text = "Cliccare su Avanti per continuare";
            // 
            // lblMsg_2_1
            // 
            this.lblMsg_2_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_1.Location = new System.Drawing.Point(108, 9);
            this.lblMsg_2_1.Name = "lblMsg_2_1";
            this.lblMsg_2_1.Size = new System.Drawing.Size(235, 52);
            this.lblMsg_2_1.TabIndex = 1;
            this.lblMsg_2_1.Text = "Indicare il tipo di rete, la descrizione e a seguire la centrale principale per la rete.";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.pnlSLanSI);
            this.panel3.Controls.Add(this.pnlCOM);
            this.panel3.Controls.Add(this.pnlSLan);
            this.panel3.Controls.Add(this.cmbTipoConnessione);
            this.panel3.Controls.Add(this.lblGTipoConnessione);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(367, 224);
            this.panel3.TabIndex = 5;
            // 
            // pnlCOM
            // 
            this.pnlCOM.BackColor = System.Drawing.Color.Transparent;
            this.pnlCOM.Controls.Add(this.ucbCOM);
            this.pnlCOM.Controls.Add(this.lblCOM);
            this.pnlCOM.Location = new System.Drawing.Point(113, 85);
            this.pnlCOM.Name = "pnlCOM";
            this.pnlCOM.Size = new System.Drawing.Size(251, 80);
            this.pnlCOM.TabIndex = 32;
            // 
            // ucbCOM
            // 
            this.ucbCOM.AutoSize = true;
            this.ucbCOM.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.ucbCOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucbCOM.Location = new System.Drawing.Point(104, 5);
            this.ucbCOM.Name = "ucbCOM";
            this.ucbCOM.Size = new System.Drawing.Size(129, 21);
            this.ucbCOM.TabIndex = 1;
            // 
            // lblCOM
            // 
            this.lblCOM.BackColor = System.Drawing.Color.White;
            this.lblCOM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCOM.Location = new System.Drawing.Point(2, 4);
            this.lblCOM.Name = "lblCOM";
            this.lblCOM.Size = new System.Drawing.Size(159, 22);
            this.lblCOM.TabIndex = 27;
            this.lblCOM.Text = "Porta seriale";
            this.lblCOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSLanSI
            // 
            this.pnlSLanSI.BackColor = System.Drawing.Color.Transparent;
            this.pnlSLanSI.Controls.Add(this.btnMostraCryptPwdSLanSI);
            this.pnlSLanSI.Controls.Add(this.txtSLanCryptPass_SI);
            this.pnlSLanSI.Controls.Add(this.nudSLanPort_SI);
            this.pnlSLanSI.Controls.Add(this.btnMostraPwdSLanSI);
            this.pnlSLanSI.Controls.Add(this.chkCrypt_SI);
            this.pnlSLanSI.Controls.Add(this.mtbSLanIP_SI);
            this.pnlSLanSI.Controls.Add(this.txtSLanPass_SI);
            this.pnlSLanSI.Controls.Add(this.lblLanPASS_SI);
            this.pnlSLanSI.Controls.Add(this.lblLanIP_SI);
            this.pnlSLanSI.Location = new System.Drawing.Point(113, 85);
            this.pnlSLanSI.Name = "pnlSLanSI";
            this.pnlSLanSI.Size = new System.Drawing.Size(254, 80);
            this.pnlSLanSI.TabIndex = 31;
            this.pnlSLanSI.Visible = false;
            // 
            // nudSLanPort_SI
            // 
            this.nudSLanPort_SI.BackColor = System.Drawing.Color.White;
            this.nudSLanPort_SI.Location = new System.Drawing.Point(205, 7);
            this.nudSLanPort_SI.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSLanPort_SI.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSLanPort_SI.Name = "nudSLanPort_SI";
            this.nudSLanPort_SI.Size = new System.Drawing.Size(47, 20);
            this.nudSLanPort_SI.TabIndex = 2;
            this.nudSLanPort_SI.Value = new decimal(new int[] {
            5004,
            0,
            0,
            0});
            // 
            // btnMostraPwdSLanSI
            // 
            this.btnMostraPwdSLanSI.Location = new System.Drawing.Point(205, 29);
            this.btnMostraPwdSLanSI.Name = "btnMostraPwdSLanSI";
            this.btnMostraPwdSLanSI.Size = new System.Drawing.Size(21, 23);
            this.btnMostraPwdSLanSI.TabIndex = 4;
            this.btnMostraPwdSLanSI.Text = "...";
            this.btnMostraPwdSLanSI.UseVisualStyleBackColor = true;
            this.btnMostraPwdSLanSI.Click += new System.EventHandler(this.btnMostraPwdSLanSI_Click);
            // 
            // chkCrypt_SI
            // 
            this.chkCrypt_SI.AllowDrop = true;
            this.chkCrypt_SI.BackColor = System.Drawing.Color.White;
            this.chkCrypt_SI.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCrypt_SI.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkCrypt_SI.Location = new System.Drawing.Point(2, 53);
            this.chkCrypt_SI.Name = "chkCrypt_SI";
            this.chkCrypt_SI.Size = new System.Drawing.Size(116, 18);
            this.chkCrypt_SI.TabIndex = 5;
            this.chkCrypt_SI.Text = "Criptazione dati";
            this.chkCrypt_SI.UseVisualStyleBackColor = false;
            // 
            // mtbSLanIP_SI
            // 
            this.mtbSLanIP_SI.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.mtbSLanIP_SI.Location = new System.Drawing.Point(104, 7);
            this.mtbSLanIP_SI.MaxValue = resources.GetObject("mtbSLanIP_SI.MaxValue");
            this.mtbSLanIP_SI.MinValue = resources.GetObject("mtbSLanIP_SI.MinValue");
            this.mtbSLanIP_SI.Name = "mtbSLanIP_SI";
            this.mtbSLanIP_SI.PromptChar = ' ';
            this.mtbSLanIP_SI.Size = new System.Drawing.Size(98, 20);
            this.mtbSLanIP_SI.TabIndex = 1;
            // 
            // txtSLanPass_SI
            // 
            this.txtSLanPass_SI.Location = new System.Drawing.Point(104, 30);
            this.txtSLanPass_SI.MaxLength = 50;
            this.txtSLanPass_SI.Name = "txtSLanPass_SI";
            this.txtSLanPass_SI.PasswordChar = '*';
            this.txtSLanPass_SI.Size = new System.Drawing.Size(98, 20);
            this.txtSLanPass_SI.TabIndex = 3;
            // 
            // lblLanPASS_SI
            // 
            this.lblLanPASS_SI.BackColor = System.Drawing.Color.White;
            this.lblLanPASS_SI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanPASS_SI.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLanPASS_SI.Location = new System.Drawing.Point(1, 28);
            this.lblLanPASS_SI.Name = "lblLanPASS_SI";
            this.lblLanPASS_SI.Size = new System.Drawing.Size(144, 22);
            this.lblLanPASS_SI.TabIndex = 30;
            this.lblLanPASS_SI.Text = "Password";
            this.lblLanPASS_SI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLanIP_SI
            // 
            this.lblLanIP_SI.BackColor = System.Drawing.Color.White;
            this.lblLanIP_SI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanIP_SI.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLanIP_SI.Location = new System.Drawing.Point(1, 5);
            this.lblLanIP_SI.Name = "lblLanIP_SI";
            this.lblLanIP_SI.Size = new System.Drawing.Size(144, 22);
            this.lblLanIP_SI.TabIndex = 27;
            this.lblLanIP_SI.Text = "Indirizzo IP";
            this.lblLanIP_SI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSLan
            // 
            this.pnlSLan.BackColor = System.Drawing.Color.Transparent;
            this.pnlSLan.Controls.Add(this.nudSLanPort);
            this.pnlSLan.Controls.Add(this.btnMostraPwdSLan);
            this.pnlSLan.Controls.Add(this.mtbSLanIP);
            this.pnlSLan.Controls.Add(this.txtSLanPass);
            this.pnlSLan.Controls.Add(this.txtSLanUser);
            this.pnlSLan.Controls.Add(this.lblLanPASS);
            this.pnlSLan.Controls.Add(this.lblLanUSER);
            this.pnlSLan.Controls.Add(this.lblLanIP);
            this.pnlSLan.Location = new System.Drawing.Point(113, 85);
            this.pnlSLan.Name = "pnlSLan";
            this.pnlSLan.Size = new System.Drawing.Size(254, 80);
            this.pnlSLan.TabIndex = 30;
            this.pnlSLan.Visible = false;
            // 
            // nudSLanPort
            // 
            this.nudSLanPort.BackColor = System.Drawing.Color.White;
            this.nudSLanPort.Location = new System.Drawing.Point(205, 7);
            this.nudSLanPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudSLanPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSLanPort.Name = "nudSLanPort";
            this.nudSLanPort.Size = new System.Drawing.Size(47, 20);
            this.nudSLanPort.TabIndex = 2;
            this.nudSLanPort.Value = new decimal(new int[] {
            5004,
            0,
            0,
            0});
            // 
            // btnMostraPwdSLan
            // 
            this.btnMostraPwdSLan.Location = new System.Drawing.Point(205, 48);
            this.btnMostraPwdSLan.Name = "btnMostraPwdSLan";
            this.btnMostraPwdSLan.Size = new System.Drawing.Size(21, 23);
            this.btnMostraPwdSLan.TabIndex = 5;
            this.btnMostraPwdSLan.Text = "...";
            this.btnMostraPwdSLan.UseVisualStyleBackColor = true;
            this.btnMostraPwdSLan.Click += new System.EventHandler(this.btnMostraPwdSLan_Click);
            // 
            // mtbSLanIP
            // 
            this.mtbSLanIP.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.mtbSLanIP.Location = new System.Drawing.Point(104, 7);
            this.mtbSLanIP.MaxValue = resources.GetObject("mtbSLanIP.MaxValue");
            this.mtbSLanIP.MinValue = resources.GetObject("mtbSLanIP.MinValue");
            this.mtbSLanIP.Name = "mtbSLanIP";
            this.mtbSLanIP.PromptChar = ' ';
            this.mtbSLanIP.Size = new System.Drawing.Size(98, 20);
            this.mtbSLanIP.TabIndex = 1;
            // 
            // txtSLanPass
            // 
            this.txtSLanPass.Location = new System.Drawing.Point(104, 51);
            this.txtSLanPass.MaxLength = 50;
            this.txtSLanPass.Name = "txtSLanPass";
            this.txtSLanPass.PasswordChar = '*';
            this.txtSLanPass.Size = new System.Drawing.Size(98, 20);
            this.txtSLanPass.TabIndex = 4;
            // 
            // txtSLanUser
            // 
            this.txtSLanUser.Location = new System.Drawing.Point(104, 29);
            this.txtSLanUser.MaxLength = 50;
            this.txtSLanUser.Name = "txtSLanUser";
            this.txtSLanUser.Size = new System.Drawing.Size(98, 20);
            this.txtSLanUser.TabIndex = 3;
            // 
            // lblLanPASS
            // 
            this.lblLanPASS.BackColor = System.Drawing.Color.White;
            this.lblLanPASS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanPASS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLanPASS.Location = new System.Drawing.Point(1, 49);
            this.lblLanPASS.Name = "lblLanPASS";
            this.lblLanPASS.Size = new System.Drawing.Size(158, 22);
            this.lblLanPASS.TabIndex = 30;
            this.lblLanPASS.Text = "Password";
            this.lblLanPASS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLanUSER
            // 
            this.lblLanUSER.BackColor = System.Drawing.Color.White;
            this.lblLanUSER.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanUSER.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLanUSER.Location = new System.Drawing.Point(1, 27);
            this.lblLanUSER.Name = "lblLanUSER";
            this.lblLanUSER.Size = new System.Drawing.Size(165, 22);
            this.lblLanUSER.TabIndex = 29;
            this.lblLanUSER.Text = "User name";
            this.lblLanUSER.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLanIP
            // 
            this.lblLanIP.BackColor = System.Drawing.Color.White;
            this.lblLanIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLanIP.Location = new System.Drawing.Point(1, 4);
            this.lblLanIP.Name = "lblLanIP";
            this.lblLanIP.Size = new System.Drawing.Size(158, 22);
            this.lblLanIP.TabIndex = 27;
            this.lblLanIP.Text = "Indirizzo IP";
            this.lblLanIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTipoConnessione
            // 
            this.cmbTipoConnessione.AutoSize = true;
            this.cmbTipoConnessione.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.cmbTipoConnessione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoConnessione.Location = new System.Drawing.Point(217, 64);
            this.cmbTipoConnessione.Name = "cmbTipoConnessione";
            this.cmbTipoConnessione.Size = new System.Drawing.Size(129, 21);
            this.cmbTipoConnessione.TabIndex = 27;
            this.cmbTipoConnessione.ValueChanged += new System.EventHandler(this.cmbTipoConnessione_ValueChanged);
            // 
            // lblGTipoConnessione
            // 
            this.lblGTipoConnessione.BackColor = System.Drawing.Color.Transparent;
            this.lblGTipoConnessione.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGTipoConnessione.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGTipoConnessione.Location = new System.Drawing.Point(128, 59);
            this.lblGTipoConnessione.Name = "lblGTipoConnessione";
            this.lblGTipoConnessione.Size = new System.Drawing.Size(89, 29);
            this.lblGTipoConnessione.TabIndex = 29;
            this.lblGTipoConnessione.Text = "Connessione";
            this.lblGTipoConnessione.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(144, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 22);
            this.label1.TabIndex = 2;
            this.label1.Text = "Cliccare su Fine per terminare.";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(146, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(205, 37);
            this.label2.TabIndex = 1;
            this.label2.Text = "Selezionare il tipo di connessione alla centrale principale della rete.";
            // 
            // btnFine
            // 
            this.btnFine.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFine.Location = new System.Drawing.Point(290, 229);
            this.btnFine.Name = "btnFine";
            this.btnFine.Size = new System.Drawing.Size(80, 21);
            this.btnFine.TabIndex = 6;
            this.btnFine.Text = "Fine";
            this.btnFine.UseVisualStyleBackColor = true;
            this.btnFine.Visible = false;
            this.btnFine.Click += new System.EventHandler(this.btnFine_Click);
            // 
            // txtSLanCryptPass_SI
            // 
            this.txtSLanCryptPass_SI.Location = new System.Drawing.Point(127, 53);
            this.txtSLanCryptPass_SI.Name = "txtSLanCryptPass_SI";
            this.txtSLanCryptPass_SI.PasswordChar = '*';
            this.txtSLanCryptPass_SI.Size = new System.Drawing.Size(74, 20);
            this.txtSLanCryptPass_SI.TabIndex = 6;
            // 
            // btnMostraCryptPwdSLanSI
            // 
            this.btnMostraCryptPwdSLanSI.Location = new System.Drawing.Point(205, 52);
            this.btnMostraCryptPwdSLanSI.Name = "btnMostraCryptPwdSLanSI";
            this.btnMostraCryptPwdSLanSI.Size = new System.Drawing.Size(21, 23);
            this.btnMostraCryptPwdSLanSI.TabIndex = 7;
            this.btnMostraCryptPwdSLanSI.Text = "...";
            this.btnMostraCryptPwdSLanSI.UseVisualStyleBackColor = true;
            this.btnMostraCryptPwdSLanSI.Click += new System.EventHandler(this.btnMostraCryptPwdSLanSI_Click);
            // 
            // frmInserisciRete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(373, 259);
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
            this.Name = "frmInserisciRete";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wizard inserimento nuova rete";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmInserisciRete_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoCentrale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoRete)).EndInit();
            this.panel3.ResumeLayout(false);
            this.pnlCOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucbCOM)).EndInit();
            this.pnlSLanSI.ResumeLayout(false);
            this.pnlSLanSI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort_SI)).EndInit();
            this.pnlSLan.ResumeLayout(false);
            this.pnlSLan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSLanPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoConnessione)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMsg_1_1;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Label lblMsg_1_3;
        private System.Windows.Forms.Label lblMsg_1_2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMsg_2_5;
        private System.Windows.Forms.Label lblMsg_2_1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnFine;
        private System.Windows.Forms.Label lblMsg_2_2;
        private System.Windows.Forms.Label lblMsg_2_4;
        private System.Windows.Forms.Label lblMsg_2_3;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTipoConnessione;
        private System.Windows.Forms.Label lblGTipoConnessione;
        private System.Windows.Forms.Panel pnlSLan;
        private System.Windows.Forms.Button btnMostraPwdSLan;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit mtbSLanIP;
        private System.Windows.Forms.TextBox txtSLanPass;
        private System.Windows.Forms.TextBox txtSLanUser;
        private System.Windows.Forms.Label lblLanPASS;
        private System.Windows.Forms.Label lblLanUSER;
        private System.Windows.Forms.Label lblLanIP;
        private System.Windows.Forms.Panel pnlSLanSI;
        private System.Windows.Forms.Button btnMostraPwdSLanSI;
        private System.Windows.Forms.CheckBox chkCrypt_SI;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit mtbSLanIP_SI;
        private System.Windows.Forms.TextBox txtSLanPass_SI;
        private System.Windows.Forms.Label lblLanPASS_SI;
        private System.Windows.Forms.Label lblLanIP_SI;
        private System.Windows.Forms.Panel pnlCOM;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucbCOM;
        private System.Windows.Forms.Label lblCOM;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTipoRete;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbTipoCentrale;
        private System.Windows.Forms.TextBox txtDescrizioneRete;
        private System.Windows.Forms.NumericUpDown nudSLanPort_SI;
        private System.Windows.Forms.NumericUpDown nudSLanPort;
        private System.Windows.Forms.Button btnMostraCryptPwdSLanSI;
        private System.Windows.Forms.TextBox txtSLanCryptPass_SI;
    }
}
