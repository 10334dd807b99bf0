using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Monitor
{
    /// <summary>
    /// Login del monitor: verifica l'utente su UTENTI, ne scrive i dati in Monitor.MyUserInfo e registra
    /// l'accesso nel LOG come "LOGON_M". Torna OK solo con credenziali valide.
    /// </summary>
    public class frmLogin : Form
    {
        private PictureBox pblogin;
        private TextBox txtNomeUtente;
        private TextBox txtPassword;
        private Button btnLogin;
        private Button btnAnnulla;
        private Label lblNomeUtente;
        private Label lblPassword;
        private CheckBox chbRemember;
        private Label lblRes;

        private Monitor _MyMonitor;
        private globaldatatype _DatiGlobali;

        public frmLogin(Monitor MyMonitor, globaldatatype DatiGlobali)
        {
            InitializeComponent();
            _MyMonitor = MyMonitor;
            _DatiGlobali = DatiGlobali;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.pblogin = new PictureBox();
            this.txtNomeUtente = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.btnAnnulla = new Button();
            this.lblNomeUtente = new Label();
            this.lblPassword = new Label();
            this.chbRemember = new CheckBox();
            this.lblRes = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pblogin)).BeginInit();
            this.SuspendLayout();
            this.pblogin.Dock = DockStyle.Fill;
            this.pblogin.Image = ((Image)(resources.GetObject("pblogin.Image")));
            this.pblogin.Name = "pblogin";
            this.pblogin.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pblogin.TabStop = false;
            this.txtNomeUtente.Location = new Point(12, 22);
            this.txtNomeUtente.Name = "txtNomeUtente";
            this.txtNomeUtente.Size = new Size(258, 20);
            this.txtNomeUtente.TabIndex = 0;
            this.txtPassword.Location = new Point(12, 62);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(258, 20);
            this.txtPassword.TabIndex = 1;
            this.btnLogin.Location = new Point(195, 145);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 23);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Login >>";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnAnnulla.Location = new Point(114, 145);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new Size(75, 23);
            this.btnAnnulla.TabIndex = 4;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.Click += new EventHandler(this.btnAnnulla_Click);
            this.lblNomeUtente.AutoSize = true;
            this.lblNomeUtente.Location = new Point(12, 6);
            this.lblNomeUtente.Name = "lblNomeUtente";
            this.lblNomeUtente.Text = "Nome utente";
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(12, 46);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            this.chbRemember.AutoSize = true;
            this.chbRemember.Location = new Point(12, 89);
            this.chbRemember.Name = "chbRemember";
            this.chbRemember.TabIndex = 2;
            this.chbRemember.Text = "Ricordami";
            this.lblRes.AutoSize = true;
            this.lblRes.ForeColor = Color.Red;
            this.lblRes.Location = new Point(12, 118);
            this.lblRes.Name = "lblRes";
            this.AcceptButton = this.btnLogin;
            this.ClientSize = new Size(339, 184);
            this.ControlBox = false;
            this.Controls.Add(this.lblRes);
            this.Controls.Add(this.chbRemember);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblNomeUtente);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtNomeUtente);
            this.Controls.Add(this.pblogin);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Load += new EventHandler(this.frmLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pblogin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // 20016: 100 titolo, 101 Logon, 102 Password, 103 Ricordami, 104 Annulla, 105 Login
                this.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 100, true);
                lblNomeUtente.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 101, true);
                lblPassword.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 102, true);
                chbRemember.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 103, true);
                btnAnnulla.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 104, true);
                btnLogin.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 105, true);
                foreach (Control c in new Control[] { lblNomeUtente, lblPassword, lblRes, chbRemember })
                {
                    c.BackColor = Color.Transparent;
                    c.Parent = pblogin;
                }
                // se c'è un utente da ricordare ne propongo logon e password
                ClassAnagraficaUtenti myAnagraficaUtenti = new ClassAnagraficaUtenti();
                if (myAnagraficaUtenti.CaricaRem())
                {
                    txtNomeUtente.Text = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Logon"].ToString();
                    txtPassword.Text = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Password"].ToString();
                    chbRemember.Checked = true;
                }
                txtNomeUtente.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                ClassAnagraficaUtenti myAnagraficaUtenti = new ClassAnagraficaUtenti();
                if (myAnagraficaUtenti.VerificaCredenziali(txtNomeUtente.Text.Trim(), txtPassword.Text.Trim()) == 0)
                {
                    _MyMonitor.MyUserInfo = new Monitor.UserInfo();
                    // login non riuscito: svuoto i campi
                    lblRes.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 106, true);
                    txtNomeUtente.Text = "";
                    txtPassword.Text = "";
                    txtNomeUtente.Focus();
                    return;
                }
                DataRow Utente = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0];
                _MyMonitor.MyUserInfo.Logon = Utente["Logon"].ToString();
                _MyMonitor.MyUserInfo.Nome = Utente["Nome"].ToString();
                _MyMonitor.MyUserInfo.Info1 = Utente["Info1"].ToString();
                _MyMonitor.MyUserInfo.Info2 = Utente["Info2"].ToString();
                _MyMonitor.MyUserInfo.Info3 = Utente["Info3"].ToString();
                _MyMonitor.MyUserInfo.Info4 = Utente["Info4"].ToString();
                _MyMonitor.MyUserInfo.Info5 = Utente["Info5"].ToString();
                _MyMonitor.MyUserInfo.Ruolo = Convert.ToInt32(Utente["Ruolo"]);
                if (chbRemember.Checked)
                {
                    myAnagraficaUtenti.SetRem(_MyMonitor.MyUserInfo.Logon);
                }
                else
                {
                    myAnagraficaUtenti.PulisciRem();
                }
                // accesso al monitor registrato nel LOG (escluso dalla griglia del monitor)
                ClassAnagraficaLog myAnagraficaLog = new ClassAnagraficaLog();
                ClassAnagraficaLog.UDT_AnagraficaLog myUDTAnagraficaLog = new ClassAnagraficaLog.UDT_AnagraficaLog();
                myUDTAnagraficaLog.Identificatore = "LOGON_M";
                myUDTAnagraficaLog.CodiceGruppo = "";
                myUDTAnagraficaLog.CodiceControllo = "";
                myUDTAnagraficaLog.Field1 = _MyMonitor.MyUserInfo.Logon;
                myUDTAnagraficaLog.Field2 = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 110, true);
                myUDTAnagraficaLog.Field3 = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 109, true);
                myAnagraficaLog.UDTAnagraficaLog = myUDTAnagraficaLog;
                myAnagraficaLog.Salva("");
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
