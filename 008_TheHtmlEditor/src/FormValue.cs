/*
 * Edits the name, type and value of one applet parameter in a small dialog. The constructor copies
 * the passed values into the public fields and the controls, OK writes the controls back into the
 * fields, and Cancel closes without touching them, so the caller reads nome, tipo and value after
 * the dialog closes.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TheHtmlEditor
{
    /// <summary>
    /// Dialog for one applet parameter. OK copies the controls into nome, tipo (code D, R or O) and
    /// value; Cancel leaves them as they were passed in.
    /// </summary>
    public class FormValue : Form
    {
        public string nome;
        public string tipo;
        public string value;
        private Button btCancel;
        private Button btOk;
        private ComboBox cmbTipo;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox txtNome;
        private TextBox txtValue;

        public FormValue(ref string nome, ref string tipo, ref string value)
        {
            InitializeComponent();
            this.nome = nome;
            this.tipo = tipo;
            this.value = value;
            txtNome.Text = nome;
            // Accepts the code or the label shown in FormApplet's list: both start with D, R or O.
            cmbTipo.SelectedIndex = tipo == "" ? -1 : "DRO".IndexOf(tipo[0]);
            txtValue.Text = value;
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            txtNome = new TextBox();
            cmbTipo = new ComboBox();
            txtValue = new TextBox();
            btOk = new Button();
            btCancel = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Text = "Name:";
            label2.AutoSize = true;
            label2.Location = new Point(12, 42);
            label2.Text = "Value Type:";
            label3.AutoSize = true;
            label3.Location = new Point(12, 69);
            label3.Text = "Value:";
            txtNome.Location = new Point(90, 12);
            txtNome.Name = "txtNome";
            txtNome.Size = new Size(200, 20);
            cmbTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipo.Items.AddRange(new object[] {"Data", "Reference", "Object"});
            cmbTipo.Location = new Point(90, 39);
            cmbTipo.Name = "cmbTipo";
            cmbTipo.Size = new Size(120, 21);
            txtValue.Location = new Point(90, 66);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(200, 20);
            btOk.Location = new Point(215, 98);
            btOk.Name = "btOk";
            btOk.Size = new Size(75, 23);
            btOk.Text = "Ok";
            btOk.Click += new EventHandler(btOk_Click);
            btCancel.Location = new Point(134, 98);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.Text = "Cancel";
            btCancel.Click += new EventHandler(btCancel_Click);
            BackColor = Color.White;
            ClientSize = new Size(302, 133);
            Controls.AddRange(new Control[] {label1, label2, label3, txtNome, cmbTipo, txtValue, btOk, btCancel});
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FormValue";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Applet Parameter";
            ResumeLayout(false);
            PerformLayout();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            nome = txtNome.Text;
            // Maps the list position back to one letter: index 1 (Reference) gives "R", and no
            // selection gives an empty string.
            tipo = cmbTipo.SelectedIndex < 0 ? "" : "DRO".Substring(cmbTipo.SelectedIndex, 1);
            value = txtValue.Text;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
