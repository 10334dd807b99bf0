using System;
using System.Windows.Forms;

namespace SmartLookConfig
{
    /// <summary>
    /// Elenca le reti configurate e cancella quelle spuntate, con i loro comandi sulle mappe, gli oggetti delle centrali,
    /// le centrali e gli oggetti delle mappe.
    /// </summary>
    public class frmEliminaReti : Form
    {
        globaldatatype _DatiGlobali;

        private Label lblReti;
        private CheckedListBox clbReti;
        private Button btnElimina;
        private Button btnAnnulla;

        public frmEliminaReti(globaldatatype DatiGlobali)
        {
            InitializeComponent();
            _DatiGlobali = DatiGlobali;
        }

        public void CaricaLingua()
        {
            Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 103, true);
            lblReti.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 104, true);
            btnElimina.Text = StringheFunct.CercaStringa(20006, _DatiGlobali.StringheGlobali, 103, true);
            btnAnnulla.Text = StringheFunct.CercaStringa(20013, _DatiGlobali.StringheGlobali, 104, true);
        }

        private void frmEliminaReti_Load(object sender, EventArgs e)
        {
            try
            {
                CaricaLingua();
                ClassAnagraficaReti myReti = new ClassAnagraficaReti();
                if (myReti.Carica(0))
                {
                    for (int i = 0; i < myReti.AnagraficaReti.Tables[0].Rows.Count; i++)
                        clbReti.Items.Add(new ReteDaEliminare(Convert.ToInt32(myReti.AnagraficaReti.Tables[0].Rows[i]["IDRete"]), myReti.AnagraficaReti.Tables[0].Rows[i]["Descrizione"].ToString()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnElimina_Click(object sender, EventArgs e)
        {
            try
            {
                // Link e righe si cercano tramite le centrali della rete: vanno cancellati prima delle centrali
                foreach (ReteDaEliminare Rete in clbReti.CheckedItems)
                {
                    new ClassAnagraficaLink().EliminaLinkCentraliRete(Rete.IDRete);
                    new ClassAnagraficaRigheCentrali().EliminaRigheCentraliRete(Rete.IDRete);
                    new ClassAnagraficaCentrale().EliminaCentraliRete(Rete.IDRete);
                    new ClassAnagraficaReti().Elimina(Rete.IDRete);
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private class ReteDaEliminare
        {
            public readonly int IDRete;
            readonly string Descrizione;
            public ReteDaEliminare(int ID, string Testo) { IDRete = ID; Descrizione = Testo; }
            public override string ToString() { return Descrizione; }
        }

        private void InitializeComponent()
        {
            this.lblReti = new Label();
            this.clbReti = new CheckedListBox();
            this.btnElimina = new Button();
            this.btnAnnulla = new Button();
            this.SuspendLayout();
            this.lblReti.Location = new System.Drawing.Point(12, 9);
            this.lblReti.Size = new System.Drawing.Size(300, 20);
            this.clbReti.CheckOnClick = true;
            this.clbReti.Location = new System.Drawing.Point(12, 32);
            this.clbReti.Name = "clbReti";
            this.clbReti.Size = new System.Drawing.Size(300, 184);
            this.btnElimina.Location = new System.Drawing.Point(116, 226);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(95, 25);
            this.btnElimina.Click += new EventHandler(this.btnElimina_Click);
            this.btnAnnulla.DialogResult = DialogResult.Cancel;
            this.btnAnnulla.Location = new System.Drawing.Point(217, 226);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(95, 25);
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(324, 263);
            this.Controls.Add(this.lblReti);
            this.Controls.Add(this.clbReti);
            this.Controls.Add(this.btnElimina);
            this.Controls.Add(this.btnAnnulla);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "frmEliminaReti";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.frmEliminaReti_Load);
            this.ResumeLayout(false);
        }
    }
}
