using System;
using System.IO;
using System.Windows.Forms;

namespace SmartLookConfig
{
    /// <summary>
    /// Finestra principale: tiene i dati globali e l'utente collegato, chiede il login e mostra le pagine
    /// del configuratore, una per voce di menu.
    /// </summary>
    public class frmMain : Form
    {
        //struttura per la gestion degli utenti
        public struct UserInfo
        {
            public string Logon;
            public string Nome;
            public string Info1;
            public string Info2;
            public string Info3;
            public string Info4;
            public string Info5;
            public int Ruolo;
        }

        public UserInfo MyUserInfo;
        public globaldatatype DatiGlobali = new globaldatatype();

        private MenuStrip menuStrip1;
        private Panel pnlPagina;
        private Form _Pagina;

        public frmMain()
        {
            InitializeComponent();
            // Pagine, una riga ciascuna: AggiungiPagina(sezione, indice del titolo nel file lingua, () => new frmPagina(...));
            AggiungiPagina(20020, 100, () => new frmImpostazioneApplicazione(DatiGlobali, this));
            AggiungiPagina(20011, 100, () => new frmGestioneUtenti(DatiGlobali));
            AggiungiPagina(20006, 100, () => new frmConfReti(DatiGlobali));
            AggiungiPagina(20005, 100, () => new frmConfImgStati(DatiGlobali));
            AggiungiPagina(20007, 100, () => new frmConfWarning(DatiGlobali));
            AggiungiPagina(20008, 100, () => new frmDiagnostica(DatiGlobali));
            AggiungiPagina(20015, 100, () => new frmLogEventi(DatiGlobali));
            AggiungiPagina(20002, 100, () => new frmMappeGrafiche(DatiGlobali));
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.pnlPagina = new Panel();
            this.SuspendLayout();
            this.menuStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.pnlPagina.Dock = DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.pnlPagina);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AggiungiPagina(int Sezione, int Indice, Func<Form> CreaPagina)
        {
            ToolStripMenuItem voce = new ToolStripMenuItem();
            voce.Tag = new int[] { Sezione, Indice };
            voce.Click += delegate { MostraPagina(CreaPagina); };
            menuStrip1.Items.Add(voce);
        }

        private void MostraPagina(Func<Form> CreaPagina)
        {
            // la pagina vecchia si chiude prima di creare la nuova: sotto Mono chiudere un WebBrowser spegne il motore
            // comune a tutti, e uno già creato (quello dell'editor mappe) cadrebbe nel Refresh di ogni ShowDialog
            if (_Pagina != null)
                _Pagina.Close();
            Form Pagina = CreaPagina();
            _Pagina = Pagina;
            Pagina.TopLevel = false;
            Pagina.Dock = DockStyle.Fill;
            pnlPagina.Controls.Add(Pagina);
            Pagina.Show();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            MyModule ModuleDb = new MyModule();
            DatiGlobali.path_data = ModuleDb.gPercorsoData();
            CaricaFileLingua();
            CaricaLingua();

            // si prosegue solo con un login riuscito
            if (new frmLogin(this, DatiGlobali).ShowDialog() != DialogResult.OK)
            {
                Close();
                return;
            }
        }

        /// <summary>
        /// Legge la lingua impostata (SETTAGGI) e carica il suo file (LINGUE.FileLingua, nella cartella Lingue
        /// accanto al programma): righe "[sezione]" seguite da righe "indice=testo"; le righe "numero=testo"
        /// prima di ogni sezione sono stringhe senza indice.
        /// </summary>
        public void CaricaFileLingua()
        {
            ClassSettings MySettings = new ClassSettings();
            ClassAnagraficaLingue MyLingue = new ClassAnagraficaLingue();
            string IDLingua = MySettings.CaricaLingua(ref DatiGlobali.indice_lingua);
            string Sezione = "";

            DatiGlobali.StringheGlobali.stringhelingua.Clear();
            DatiGlobali.StringheGlobali.stringhelinguaInd.Clear();
            if (!MyLingue.Carica(IDLingua))
                return;
            string NomeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lingue",
                MyLingue.AnagraficaLingue.Tables[0].Rows[0]["FileLingua"].ToString());
            foreach (string Riga in File.ReadAllLines(NomeFile))
            {
                if (Riga.StartsWith("["))
                {
                    Sezione = Riga.Trim().Trim('[', ']') + ".";
                }
                else if (Riga.IndexOf('=') > 0)
                {
                    DatiGlobali.StringheGlobali.stringhelinguaInd.Add(Sezione + Riga.Substring(0, Riga.IndexOf('=')).Trim());
                    DatiGlobali.StringheGlobali.stringhelingua.Add(Riga.Substring(Riga.IndexOf('=') + 1));
                }
            }
        }

        /// <summary>
        /// Titolo della finestra e voci di menu nella lingua caricata.
        /// </summary>
        public void CaricaLingua()
        {
            Text = StringheFunct.CercaStringa(20001, DatiGlobali.StringheGlobali, 100, true);
            foreach (ToolStripMenuItem voce in menuStrip1.Items)
            {
                int[] chiave = (int[])voce.Tag;
                voce.Text = StringheFunct.CercaStringa(chiave[0], DatiGlobali.StringheGlobali, chiave[1], true);
            }
        }
    }
}
