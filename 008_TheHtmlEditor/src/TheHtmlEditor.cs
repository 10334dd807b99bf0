#region

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace TheHtmlEditor
{
    /// <summary>
    /// Editor for one HTML page. Setting pathLoad loads that file; Save writes the text back to the
    /// same file. It edits the HTML source, because Mono's WebBrowser has no engine to edit it in.
    /// </summary>
    public class TheHtmlEditor : UserControl
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btSave;
        private ToolStripButton btApplet;
        private TextBox txtHtml;
        private string _pathLoad = "";

        public TheHtmlEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A file that does not exist yet loads as an empty page and is created by Save.
        /// </summary>
        public string pathLoad
        {
            get { return _pathLoad; }
            set
            {
                _pathLoad = value ?? "";
                txtHtml.Text = File.Exists(_pathLoad) ? File.ReadAllText(_pathLoad) : "";
                txtHtml.Modified = false;
            }
        }

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            btSave = new ToolStripButton();
            btApplet = new ToolStripButton();
            txtHtml = new TextBox();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            toolStrip1.Items.AddRange(new ToolStripItem[] {btSave, btApplet});
            toolStrip1.Name = "toolStrip1";
            btSave.Name = "btSave";
            btSave.Text = "Save";
            btSave.Click += btSave_Click;
            btApplet.Name = "btApplet";
            btApplet.Text = "Applet...";
            btApplet.Click += btApplet_Click;
            txtHtml.Dock = DockStyle.Fill;
            txtHtml.Multiline = true;
            txtHtml.AcceptsTab = true;
            txtHtml.AcceptsReturn = true;
            txtHtml.ScrollBars = ScrollBars.Both;
            txtHtml.WordWrap = false;
            txtHtml.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            txtHtml.Name = "txtHtml";
            Controls.Add(txtHtml);
            Controls.Add(toolStrip1);
            Name = "TheHtmlEditor";
            toolStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                File.WriteAllText(_pathLoad, txtHtml.Text);
                txtHtml.Modified = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btApplet_Click(object sender, EventArgs e)
        {
            // FormApplet sets no DialogResult; Applet stays empty on Cancel or with a field missing.
            var frm = new FormApplet();
            frm.ShowDialog(this);
            if (frm.Applet != "")
                txtHtml.SelectedText = frm.Applet;
        }
    }
}
