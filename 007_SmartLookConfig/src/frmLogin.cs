/*
 * Runs a modal login dialog whose texts come from the global string table, reached through
 * `_DatiGlobali`. On load, it pre-fills the user name and password when `CaricaRem` finds a
 * remembered record. On login, it checks the credentials with `ClassAnagraficaUtenti` and copies
 * the user's row into the main form's `MyUserInfo`. It then updates or clears the remembered
 * record. Only roles 100 or 99 get a log entry and close the dialog with `DialogResult.OK`; any
 * other outcome leaves the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartLookConfig
{
	/// <summary>
	/// Summary description for frmLogin.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pblogin;
		private System.Windows.Forms.TextBox txtNomeUtente;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.Button btnAnnulla;
		private System.Windows.Forms.Label lblNomeUtente;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.CheckBox chbRemember;
		private System.Windows.Forms.Label lblRes;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Receives the verified user's data in `MyUserInfo`; it must be non-null before login is
		/// clicked.
		/// </summary>
		public frmMain _MyFrmMain;
		/// <summary>
		/// Supplies `StringheGlobali`, the table every label text and message is looked up in.
		/// </summary>
		private globaldatatype _DatiGlobali;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// `components` is released only on an explicit dispose, not from the finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
			this.pblogin = new System.Windows.Forms.PictureBox();
			this.txtNomeUtente = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnLogin = new System.Windows.Forms.Button();
			this.btnAnnulla = new System.Windows.Forms.Button();
			this.lblNomeUtente = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.chbRemember = new System.Windows.Forms.CheckBox();
			this.lblRes = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pblogin)).BeginInit();
			this.SuspendLayout();
			// 
			// pblogin
			// 
			this.pblogin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pblogin.Image = ((System.Drawing.Image)(resources.GetObject("pblogin.Image")));
			this.pblogin.Location = new System.Drawing.Point(0, 0);
			this.pblogin.Name = "pblogin";
			this.pblogin.Size = new System.Drawing.Size(339, 184);
			this.pblogin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pblogin.TabIndex = 44;
			this.pblogin.TabStop = false;
			// 
			// txtNomeUtente
			// 
			this.txtNomeUtente.Location = new System.Drawing.Point(12, 22);
			this.txtNomeUtente.Name = "txtNomeUtente";
			this.txtNomeUtente.Size = new System.Drawing.Size(258, 20);
			this.txtNomeUtente.TabIndex = 0;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(12, 62);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(258, 20);
			this.txtPassword.TabIndex = 1;
			// 
			// btnLogin
			// 
			this.btnLogin.Location = new System.Drawing.Point(195, 145);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(75, 23);
			this.btnLogin.TabIndex = 3;
			this.btnLogin.Text = "Login >>";
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// btnAnnulla
			// 
			this.btnAnnulla.Location = new System.Drawing.Point(114, 145);
			this.btnAnnulla.Name = "btnAnnulla";
			this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
			this.btnAnnulla.TabIndex = 4;
			this.btnAnnulla.Text = "Annulla";
			this.btnAnnulla.UseVisualStyleBackColor = true;
			this.btnAnnulla.Click += new System.EventHandler(this.btnAnnulla_Click);
			// 
			// lblNomeUtente
			// 
			this.lblNomeUtente.AutoSize = true;
			this.lblNomeUtente.Location = new System.Drawing.Point(12, 6);
			this.lblNomeUtente.Name = "lblNomeUtente";
			this.lblNomeUtente.Size = new System.Drawing.Size(68, 13);
			this.lblNomeUtente.TabIndex = 49;
			this.lblNomeUtente.Text = "Nome utente";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(12, 46);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 50;
			this.lblPassword.Text = "Password";
			// 
			// chbRemember
			// 
			this.chbRemember.AutoSize = true;
			this.chbRemember.Location = new System.Drawing.Point(12, 89);
			this.chbRemember.Name = "chbRemember";
			this.chbRemember.Size = new System.Drawing.Size(73, 17);
			this.chbRemember.TabIndex = 2;
			this.chbRemember.Text = "Ricordami";
			this.chbRemember.UseVisualStyleBackColor = true;
			// 
			// lblRes
			// 
			this.lblRes.AutoSize = true;
			this.lblRes.ForeColor = System.Drawing.Color.Red;
			this.lblRes.Location = new System.Drawing.Point(12, 118);
			this.lblRes.Name = "lblRes";
			this.lblRes.Size = new System.Drawing.Size(0, 13);
			this.lblRes.TabIndex = 52;
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnLogin;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(339, 184);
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
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmLogin";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Login";
			this.Load += new System.EventHandler(this.frmLogin_Load);
			((System.ComponentModel.ISupportInitialize)(this.pblogin)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Both arguments are stored as given, and `Load` and the login click dereference them
		/// later.
		/// </summary>
		public frmLogin(frmMain MyFrmMain, globaldatatype DatiGlobali)
		{
			InitializeComponent();
			_MyFrmMain = MyFrmMain;
			_DatiGlobali = DatiGlobali;
		}

		/// <summary>
		/// Runs from `Load`, so the looked-up entries 100–105 replace the designer's default texts
		/// before the form is shown.
		/// </summary>
		public void CaricaLingua()
		{
			//		1 - Logon		
			//		2 - Password	
			//		3 - Ricordami	
			//		4 - Annulla		
			//		5 - Login

			this.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 100, true);
			lblNomeUtente.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 101, true);
			lblPassword.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 102, true);
			chbRemember.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 103, true);
			btnAnnulla.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 104, true);
			btnLogin.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 105, true);
		}

		// -------------------------------------------
		// Al Caricamento
		// -------------------------------------------
		private void frmLogin_Load(object sender, System.EventArgs e)
		{
			try
			{
				CaricaLingua();
				ClassAnagraficaUtenti myAnagraficaUtenti = new ClassAnagraficaUtenti();
				bool trovato = false;

				lblNomeUtente.BackColor = Color.Transparent;
				// A transparent back color shows the parent's background, so the label is moved
				// onto the picture. Its location stays valid because `pblogin` fills the form from
				// (0,0).
				lblNomeUtente.Parent = pblogin;		
				lblPassword.BackColor = Color.Transparent;
				lblPassword.Parent = pblogin;
				lblRes.BackColor = Color.Transparent;
				lblRes.Parent = pblogin;
				chbRemember.BackColor = Color.Transparent;
				chbRemember.Parent = pblogin;

				txtNomeUtente.Focus();

				// On `true`, the first row of the first table of `AnagraficaUtenti` is read, so
				// that row must exist.
				trovato = myAnagraficaUtenti.CaricaRem();
				
				if (trovato) 
				{ 
					// se trovo il remember valorizzo il nome utente e la password 
					// e parco auotmaticamente il check
					txtNomeUtente.Text = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Logon"].ToString();
					txtPassword.Text = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Password"].ToString();
					chbRemember.Checked = true;
				}
				else
				{
					// Leaving the box unchecked means a later successful login calls `PulisciRem`
					// unless the user ticks it.
					txtNomeUtente.Text = "";
					txtPassword.Text ="";
					chbRemember.Checked = false;

				}

			}
			catch (Exception ex)
			{
				// The error is only shown, and the form stays open with whatever had been set.
				MessageBox.Show(ex.Message);
			}
		}

		// fine al caricamento

		// -------------------------------------------
		// Bottoni
		// -------------------------------------------
		private void btnAnnulla_Click(object sender, System.EventArgs e)
		{
			// chiudo la finestra di login
			// se non trovo il cioè se chiudo la finestra senza premere nessuna 
			// dei due pulsanti CHIUDE IL PROGRAMMA
			DialogResult = DialogResult.No;
		}
		
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only 0 counts as failure, and any other value takes the success path.
				int risultato=0;
				ClassAnagraficaUtenti myAnagraficaUtenti = new ClassAnagraficaUtenti();
				ClassAnagraficaLog myAnagraficaLog = new ClassAnagraficaLog();
				ClassAnagraficaLog.UDT_AnagraficaLog myUDTAnagraficaLog;
				myUDTAnagraficaLog = default(ClassAnagraficaLog.UDT_AnagraficaLog);
				
				// Both inputs are trimmed, so " admin " is checked as "admin", and the password's
				// outer spaces are dropped too.
				risultato = myAnagraficaUtenti.VerificaCredenziali(txtNomeUtente.Text.Trim(),txtPassword.Text.Trim());

				if (risultato  == 0)
				{
					// The reset clears data left by an earlier attempt in this dialog, for example
					// one that passed verification but had a refused role.
					_MyFrmMain.MyUserInfo.Logon = "";
					_MyFrmMain.MyUserInfo.Nome = "";
					_MyFrmMain.MyUserInfo.Info1 = "";
					_MyFrmMain.MyUserInfo.Info2 = "";
					_MyFrmMain.MyUserInfo.Info3 = "";
					_MyFrmMain.MyUserInfo.Info4 = "";
					_MyFrmMain.MyUserInfo.Info5 = "";
					_MyFrmMain.MyUserInfo.Ruolo = 0;

					// login non riuscito
					lblRes.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 106, true);

					// cancello i campi campi se rifaccio il login
					txtNomeUtente.Text = "";
					// `DialogResult` is not set here, so the dialog stays open for another try.
					txtPassword.Text ="";
					txtNomeUtente.Focus();
				}
				else
				{
					// Reads row 0 of the table filled by `VerificaCredenziali`. A `DBNull` in
					// `Ruolo` makes `Convert.ToInt32` throw an `InvalidCastException`, which the
					// catch shows.
					_MyFrmMain.MyUserInfo.Logon = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Logon"].ToString();
					_MyFrmMain.MyUserInfo.Nome = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Nome"].ToString();
					_MyFrmMain.MyUserInfo.Info1 = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Info1"].ToString();
					_MyFrmMain.MyUserInfo.Info2 = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Info2"].ToString();
					_MyFrmMain.MyUserInfo.Info3 = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Info3"].ToString();
					_MyFrmMain.MyUserInfo.Info4 = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Info4"].ToString();
					_MyFrmMain.MyUserInfo.Info5 = myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Info5"].ToString();
					_MyFrmMain.MyUserInfo.Ruolo = System.Convert.ToInt32(myAnagraficaUtenti.AnagraficaUtenti.Tables[0].Rows[0]["Ruolo"]);
				
					// sa premuto il tasto per ricordare i dati di accesso quindi aggiorno il flag e la lingua
					if(chbRemember.Checked == true)
					{
						// The remember flag is updated before the role check, so it changes even
						// for a user who is then refused.
						myAnagraficaUtenti.SetRem(_MyFrmMain.MyUserInfo.Logon);
					}
					else
					{
						myAnagraficaUtenti.PulisciRem();
					}


					// solo sinottico provvisorio
					if (_MyFrmMain.MyUserInfo.Ruolo != 100 & _MyFrmMain.MyUserInfo.Ruolo != 99)
					{
						// utente non autorizzato
						lblRes.Text = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 107, true);
						//20016 - 
							// 107 - Utente non autorizzato all'ingesso nel sistema

					}
					else
					{
						// Reached only when `Ruolo` is 100 or 99. Other roles see message 107, yet
						// `MyUserInfo` keeps their data.
						myUDTAnagraficaLog.IDRete = 0;
						myUDTAnagraficaLog.IDCentrale = 0;
						myUDTAnagraficaLog.Identificatore = "LOGON_C";
						myUDTAnagraficaLog.IDGruppoTemplate = 0;
						myUDTAnagraficaLog.IDGruppoControllo = 0;
						myUDTAnagraficaLog.CodiceGruppo = "";
						myUDTAnagraficaLog.IDControllo = 0;
						myUDTAnagraficaLog.CodiceControllo = "";
						myUDTAnagraficaLog.TipoCentrale = 0;

						// scrivo accesso avvenuto con successo su Anagrafica Log
						myUDTAnagraficaLog.Field1 = _MyFrmMain.MyUserInfo.Logon;
						myUDTAnagraficaLog.Field2 = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 108, true);
						myUDTAnagraficaLog.Field3 = StringheFunct.CercaStringa(20016, _DatiGlobali.StringheGlobali, 109, true);
						//20016 - 
							// 108 - Accesso al prizionatore
						// 109 - effettuato con successo

						myAnagraficaLog.UDTAnagraficaLog = myUDTAnagraficaLog;
						// Saving comes before setting `DialogResult`, so a failed save is shown by
						// the catch and the dialog does not close.
						myAnagraficaLog.Salva("");
						// On a modal form, this closes the dialog and returns `OK` to the caller.
						DialogResult = DialogResult.OK;
					}

				}

			}
			catch (Exception ex)
			{
				// `DialogResult` is untouched here, so a failure in verification or logging keeps
				// the dialog open.
				MessageBox.Show(ex.Message);
			}
		
		}
	}
}
