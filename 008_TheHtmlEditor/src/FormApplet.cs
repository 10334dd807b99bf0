/*
 * Dialog for describing a Java applet: width, height, code, codebase and a list of named
 * parameters, which it turns into an HTML APPLET tag string in the public Applet field when Ok is
 * pressed. Parameters live in the listParm list view and are added or edited through FormValue
 * dialogs. A caller can fill App and param before showing the form, and Load copies them into the
 * controls. Ok writes the current entries back into them, so a later form given the same data
 * shows the same entry. Cancel empties Applet before closing.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TheHtmlEditor
{
    public class FormApplet : Form
    {
        private Button btAdd;
        private Button btCancel;
        private Button btModify;
        private Button btOk;
        private Button btRemove;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private IContainer components;
        private Label label1;
        private Label label10;
        private Label label2;
        private Label label3;
        private Label label7;
        private Label label8;
        private Label label9;
        /// <summary>
        /// Result read by the caller after the form closes: emptied by Cancel, and left unchanged
        /// by Ok when a required field is blank.
        /// </summary>
        public string Applet = "";
        /// <summary>
        /// Width, height, code and codebase at indices 0 to 3, read by viewApplet on Load and
        /// rewritten by CreaApplet on Ok.
        /// </summary>
        public string[] App = new string[4];
        public System.Windows.Forms.ListView listParm;
        /// <summary>
        /// Each entry is {name, type label, value}, the same order as listParm's three columns.
        /// </summary>
        public List<string[]> param = new List<string[]>();
        private TextBox textBox3;
        private TextBox txtCode;
        private TextBox txtHeight;
        private TextBox txtUrl;
        private TextBox txtWidth;

        public FormApplet()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (FormApplet));
            btOk = new Button();
            txtCode = new TextBox();
            txtUrl = new TextBox();
            textBox3 = new TextBox();
            listParm = new System.Windows.Forms.ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            btAdd = new Button();
            btModify = new Button();
            btRemove = new Button();
            txtWidth = new TextBox();
            txtHeight = new TextBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            btCancel = new Button();
            SuspendLayout();
            // 
            // btOk
            // 
            btOk.Location = new Point(362, 369);
            btOk.Name = "btOk";
            btOk.Size = new Size(75, 23);
            btOk.TabIndex = 1;
            btOk.Text = "Ok";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // txtCode
            // 
            txtCode.Location = new Point(12, 21);
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(344, 20);
            txtCode.TabIndex = 2;
            // 
            // txtUrl
            // 
            txtUrl.Location = new Point(12, 63);
            txtUrl.Name = "txtUrl";
            txtUrl.Size = new Size(344, 20);
            txtUrl.TabIndex = 3;
            // 
            // textBox3
            // 
            textBox3.Location = new Point(12, 105);
            textBox3.Name = "textBox3";
            textBox3.Size = new Size(344, 20);
            textBox3.TabIndex = 4;
            // 
            // listParm
            // 
            listParm.Columns.AddRange(new[]
            {
                columnHeader1,
                columnHeader2,
                columnHeader3
            });
            listParm.FullRowSelect = true;
            listParm.Location = new Point(12, 155);
            listParm.Name = "listParm";
            listParm.Size = new Size(341, 132);
            listParm.TabIndex = 5;
            listParm.UseCompatibleStateImageBehavior = false;
            listParm.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Name";
            columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Value Type";
            columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Value";
            columnHeader3.Width = 80;
            // 
            // btAdd
            // 
            btAdd.Location = new Point(362, 158);
            btAdd.Name = "btAdd";
            btAdd.Size = new Size(75, 23);
            btAdd.TabIndex = 6;
            btAdd.Text = "Add";
            btAdd.UseVisualStyleBackColor = true;
            btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btModify
            // 
            btModify.Enabled = false;
            btModify.Location = new Point(362, 187);
            btModify.Name = "btModify";
            btModify.Size = new Size(75, 23);
            btModify.TabIndex = 7;
            btModify.Text = "Modify";
            btModify.UseVisualStyleBackColor = true;
            btModify.Click += new System.EventHandler(this.btModify_Click);
            // 
            // btRemove
            // 
            btRemove.Location = new Point(362, 216);
            btRemove.Name = "btRemove";
            btRemove.Size = new Size(75, 23);
            btRemove.TabIndex = 8;
            btRemove.Text = "Remove";
            btRemove.UseVisualStyleBackColor = true;
            btRemove.Click += new System.EventHandler(this.btRemove_Click);
            // 
            // txtWidth
            // 
            txtWidth.Location = new Point(142, 317);
            txtWidth.Name = "txtWidth";
            txtWidth.Size = new Size(100, 20);
            txtWidth.TabIndex = 9;
            // 
            // txtHeight
            // 
            txtHeight.Location = new Point(142, 343);
            txtHeight.Name = "txtHeight";
            txtHeight.Size = new Size(100, 20);
            txtHeight.TabIndex = 10;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 4);
            label1.Name = "label1";
            label1.Size = new Size(70, 13);
            label1.TabIndex = 11;
            label1.Text = "Applet Origin:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 45);
            label2.Name = "label2";
            label2.Size = new Size(65, 13);
            label2.TabIndex = 12;
            label2.Text = "Applet URL:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 87);
            label3.Name = "label3";
            label3.Size = new Size(214, 13);
            label3.TabIndex = 13;
            label3.Text = "Message for browsers without Java support:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(12, 300);
            label7.Name = "label7";
            label7.Size = new Size(56, 13);
            label7.TabIndex = 17;
            label7.Text = "Dimension";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(86, 320);
            label8.Name = "label8";
            label8.Size = new Size(38, 13);
            label8.TabIndex = 18;
            label8.Text = "Width:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(86, 346);
            label9.Name = "label9";
            label9.Size = new Size(41, 13);
            label9.TabIndex = 19;
            label9.Text = "Height:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(12, 128);
            label10.Name = "label10";
            label10.Size = new Size(91, 13);
            label10.TabIndex = 20;
            label10.Text = "Applet Parameter:";
            // 
            // btCancel
            // 
            btCancel.Location = new Point(284, 369);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 21;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // FormApplet
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(451, 404);
            Controls.Add(btCancel);
            Controls.Add(label10);
            Controls.Add(label9);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(txtHeight);
            Controls.Add(txtWidth);
            Controls.Add(btRemove);
            Controls.Add(btModify);
            Controls.Add(btAdd);
            Controls.Add(listParm);
            Controls.Add(textBox3);
            Controls.Add(txtUrl);
            Controls.Add(txtCode);
            Controls.Add(btOk);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = (Icon) resources.GetObject("$this.Icon");
            Name = "FormApplet";
            StartPosition = FormStartPosition.CenterParent;
            Load += new System.EventHandler(this.FormApplet_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Applet = "";
            Close();
        }

        /// <summary>
        /// FormValue starts with empty strings, and a row is added only if both name and type come
        /// back non-empty.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            string nome = "";
            string tipo = "";
            string value = "";
            var fValue = new FormValue(ref nome, ref tipo, ref value);
            fValue.ShowDialog();
            if (fValue.nome != "")
                if (fValue.tipo != "")
                {
                    var dParam = new string[3];
                    dParam[0] = fValue.nome;
                    // FormValue returns a one-letter code, and the list shows its label.
                    if (fValue.tipo == "D") dParam[1] = "Data";
                    if (fValue.tipo == "R") dParam[1] = "Reference";
                    if (fValue.tipo == "O") dParam[1] = "Object";
                    dParam[2] = fValue.value;
                    var lvItem = new ListViewItem(fValue.nome, 0);
                    lvItem.SubItems.Add(dParam[1]);
                    lvItem.SubItems.Add(dParam[2]);
                    listParm.Items.AddRange(new[]
                    {
                        lvItem
                    });
                }
            // Modify stays enabled only while the list has rows; Remove and viewApplet repeat this
            // check.
            if (listParm.Items.Count > 0)
                btModify.Enabled = true;
            else
                btModify.Enabled = false;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            CreaApplet(ref Applet);
            Close();
        }

        private void CreaApplet(ref string applet)
        {
            // All four fields are required, and when any is blank Applet, App and param keep their
            // earlier contents.
            if (txtWidth.Text != "" && txtHeight.Text != "" && txtCode.Text != "" && txtUrl.Text != "")
            {
                applet = "";
                // Example: width 200, height 100, code A.class, codebase cls gives <APPLET
                // WIDTH=200 HEIGHT=100 CODE="A.class" CODEBASE="cls" >, then one param tag per
                // row, then </APPLET>.
                applet = "<APPLET WIDTH=" + txtWidth.Text + "";
                applet = applet + " HEIGHT=" + txtHeight.Text + "";
                applet = applet + " CODE=\"" + txtCode.Text + "\"";
                applet = applet + " CODEBASE=\"" + txtUrl.Text + "\"";
                applet = applet + " >";
                // param is cleared before the loop so it mirrors the list exactly instead of
                // growing on each Ok.
                param.Clear();
                for (var i = 0; i < listParm.Items.Count; i++)
                {
                    // Only name and value reach the tag, while the type label is kept in param so
                    // viewApplet can rebuild the row.
                    applet += "<param name=\"" + listParm.Items[i].SubItems[0].Text + "\" value=\"" +
                              listParm.Items[i].SubItems[2].Text + "\">";
                    param.Add(new[]
                    {
                        listParm.Items[i].SubItems[0].Text,
                        listParm.Items[i].SubItems[1].Text,
                        listParm.Items[i].SubItems[2].Text
                    });
                }
                applet = applet + "</APPLET>";
                App[0] = txtWidth.Text;
                App[1] = txtHeight.Text;
                App[2] = txtCode.Text;
                App[3] = txtUrl.Text;
            }
        }

        /// <summary>
        /// The argument is not used, and rows are appended to whatever listParm already holds.
        /// </summary>
        private void viewApplet(string applet)
        {
            txtWidth.Text = App[0];
            txtHeight.Text = App[1];
            txtCode.Text = App[2];
            txtUrl.Text = App[3];
            for (var i = 0; i < param.Count; i++)
            {
                var lvItem = new ListViewItem(param[i][0], 0);
                lvItem.SubItems.Add(param[i][1]);
                lvItem.SubItems.Add(param[i][2]);
                listParm.Items.AddRange(new[]
                {
                    lvItem
                });
            }
            if (listParm.Items.Count > 0)
                btModify.Enabled = true;
            else
                btModify.Enabled = false;
        }

        private void btRemove_Click(object sender, EventArgs e)
        {
            if (listParm.Items.Count > 0)
            {
                // If several rows are selected, the one with the highest index wins, so each click
                // removes at most one row.
                var i = -1;
                foreach (ListViewItem Item in listParm.Items)
                    if (Item.Selected)
                        i = Item.Index;
                if (i >= 0) listParm.Items.RemoveAt(i);
            }
            if (listParm.Items.Count > 0)
                btModify.Enabled = true;
            else
                btModify.Enabled = false;
        }

        /// <summary>
        /// This uses the same last-selected-row rule as Remove, and nothing happens when no row is
        /// selected.
        /// </summary>
        private void btModify_Click(object sender, EventArgs e)
        {
            var i = -1;
            foreach (ListViewItem item in listParm.Items)
                if (item.Selected)
                    i = item.Index;
            if (i >= 0)
            {
                string nome = listParm.Items[i].Text;
                string tipo = listParm.Items[i].SubItems[1].Text;
                string value = listParm.Items[i].SubItems[2].Text;
                var fValue = new FormValue(ref nome, ref tipo, ref value);
                fValue.ShowDialog();
                // Whatever FormValue returns overwrites the row, empty name included.
                listParm.Items[i].Text = fValue.nome;
                // FormValue returns the code; the column shows the label, as in Add.
                listParm.Items[i].SubItems[1].Text = fValue.tipo == "D" ? "Data" : fValue.tipo == "R" ? "Reference" : fValue.tipo == "O" ? "Object" : fValue.tipo;
                listParm.Items[i].SubItems[2].Text = fValue.value;
            }
        }

        /// <summary>
        /// The form's controls start out empty, so Load restores whatever the caller placed in App
        /// and param.
        /// </summary>
        private void FormApplet_Load(object sender, EventArgs e)
        {
            viewApplet("");
        }
    }
}
