/*
 * A modal dialog for naming a new image set. The caller passes the group ID and the shared
 * language strings, and the Load handler fills the captions from section 20014. OK trims the name
 * and builds the set path, then creates the folder. Only a successful creation sets
 * DialogResult.OK; a blank name, an existing folder or an exception leaves the dialog open.
 */
using System;
using System.Windows.Forms;

namespace SmartLookConfig
{
    /// <summary>
    /// Asks for the name of a new image set of an object group and creates its folder,
    /// GroupObjects\2\&lt;IDGruppo&gt;\&lt;name&gt;, with the Objects subfolder that receives the
    /// state images.
    /// </summary>
    public class frmInserisciSet : Form
    {
        private Label lblNomeSet;
        private TextBox txtNomeSet;
        private Button btnOK;
        private Button btnAnnulla;
        private int _IDGruppo;
        private globaldatatype _DatiGlobali;

        public frmInserisciSet(int IDGruppo, globaldatatype DatiGlobali)
        {
            _IDGruppo = IDGruppo;
            _DatiGlobali = DatiGlobali;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblNomeSet = new Label();
            this.txtNomeSet = new TextBox();
            this.btnOK = new Button();
            this.btnAnnulla = new Button();
            this.SuspendLayout();
            this.lblNomeSet.Location = new System.Drawing.Point(12, 15);
            this.lblNomeSet.Size = new System.Drawing.Size(296, 16);
            this.lblNomeSet.Name = "lblNomeSet";
            this.txtNomeSet.Location = new System.Drawing.Point(12, 36);
            this.txtNomeSet.Size = new System.Drawing.Size(296, 20);
            this.txtNomeSet.Name = "txtNomeSet";
            this.txtNomeSet.TabIndex = 0;
            this.btnOK.Location = new System.Drawing.Point(152, 70);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnAnnulla.DialogResult = DialogResult.Cancel;
            this.btnAnnulla.Location = new System.Drawing.Point(233, 70);
            this.btnAnnulla.Size = new System.Drawing.Size(75, 23);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.TabIndex = 2;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(320, 105);
            this.Controls.Add(this.lblNomeSet);
            this.Controls.Add(this.txtNomeSet);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnulla);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmInserisciSet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.frmInserisciSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void CaricaLingua()
        {
            this.Text = StringheFunct.CercaStringa(20014, _DatiGlobali.StringheGlobali, 100, true);
            lblNomeSet.Text = StringheFunct.CercaStringa(20014, _DatiGlobali.StringheGlobali, 101, true);
            btnOK.Text = StringheFunct.CercaStringa(20014, _DatiGlobali.StringheGlobali, 102, true);
            btnAnnulla.Text = StringheFunct.CercaStringa(20014, _DatiGlobali.StringheGlobali, 103, true);
        }

        private void frmInserisciSet_Load(object sender, EventArgs e)
        {
            CaricaLingua();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                MyModule modUtilita = new MyModule();
                string NomeSet = txtNomeSet.Text.Trim();
                // A name that is empty after trimming does nothing: no message is shown and the
                // dialog stays open.
                if (NomeSet == "")
                {
                    return;
                }
                // The same path frmConfImgStati lists the sets from.
                string PercorsoSet = modUtilita.gPercorsoData() + "\\GroupObjects\\2\\" + _IDGruppo.ToString() + "\\" + NomeSet;
                if (System.IO.Directory.Exists(PercorsoSet))
                {
                    MessageBox.Show(StringheFunct.CercaStringa(20014, _DatiGlobali.StringheGlobali, 104, true));
                    return;
                }
                // CreateDirectory also creates any missing parent folders, so this one call makes
                // both the set folder and its Objects subfolder. Setting DialogResult next closes
                // the modal dialog.
                System.IO.Directory.CreateDirectory(PercorsoSet + "\\Objects");
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception from building or creating the path is only shown, and DialogResult
                // stays unset, so the user can try another name.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
