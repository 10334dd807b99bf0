using System;
using System.Drawing;
using System.Windows.Forms;

namespace Monitor
{
    /// <summary>
    /// Chiede il PIN della centrale prima di un comando (centrali con PIN_Richiesta): con OK il PIN
    /// digitato è in RetPIN, in chiaro.
    /// </summary>
    public class frmRichiestaPIN : Form
    {
        private Label lblPIN;
        private TextBox txtPIN;
        private Button btnOK;
        private Button btnAnnulla;

        public globaldatatype _DatiGlobali;
        public string RetPIN = "";

        public frmRichiestaPIN(globaldatatype DatiGlobali)
        {
            InitializeComponent();
            _DatiGlobali = DatiGlobali;
        }

        private void InitializeComponent()
        {
            this.lblPIN = new Label();
            this.txtPIN = new TextBox();
            this.btnOK = new Button();
            this.btnAnnulla = new Button();
            this.SuspendLayout();
            this.lblPIN.AutoSize = true;
            this.lblPIN.Location = new Point(12, 15);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Text = "PIN";
            this.txtPIN.Location = new Point(60, 12);
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.PasswordChar = '*';
            this.txtPIN.Size = new Size(150, 20);
            this.txtPIN.TabIndex = 0;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(135, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnAnnulla.DialogResult = DialogResult.Cancel;
            this.btnAnnulla.Location = new Point(54, 45);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new Size(75, 23);
            this.btnAnnulla.TabIndex = 2;
            this.btnAnnulla.Text = "Annulla";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new Size(224, 80);
            this.Controls.Add(this.lblPIN);
            this.Controls.Add(this.txtPIN);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnulla);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmRichiestaPIN";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PIN";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            RetPIN = txtPIN.Text;
        }
    }
}
