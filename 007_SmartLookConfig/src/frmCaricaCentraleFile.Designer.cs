using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace SmartLookConfig
{
    public partial class frmCaricaCentraleFile : System.Windows.Forms.Form
    {
        #region CODICE GENERATO DAL FORM DESIGNER

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblMsg_1_1;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Label lblMsg_1_3;
        private System.Windows.Forms.Label lblMsg_1_2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMsg_2_3;
        private System.Windows.Forms.Label lblMsg_2_2;
        private System.Windows.Forms.Button btnFine;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Label lblMsg_3_1;
        private System.Windows.Forms.Label lblMsg_3_3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMsg_3_2;
        private System.Windows.Forms.ProgressBar progressBar2;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCaricaCentraleFile));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMsg_1_3 = new System.Windows.Forms.Label();
            this.lblMsg_1_2 = new System.Windows.Forms.Label();
            this.lblMsg_1_1 = new System.Windows.Forms.Label();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lblMsg_2_3 = new System.Windows.Forms.Label();
            this.lblMsg_2_2 = new System.Windows.Forms.Label();
            this.btnFine = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lblMsg_3_1 = new System.Windows.Forms.Label();
            this.lblMsg_3_3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMsg_3_2 = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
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
            this.panel1.Size = new System.Drawing.Size(366, 224);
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
            this.lblMsg_1_2.Location = new System.Drawing.Point(144, 93);
            this.lblMsg_1_2.Name = "lblMsg_1_2";
            this.lblMsg_1_2.Size = new System.Drawing.Size(205, 76);
            this.lblMsg_1_2.TabIndex = 1;
            this.lblMsg_1_2.Text = "Questo processo guiderà alla importazione dei dati di centrale da file.";
            // 
            // lblMsg_1_1
            // 
            this.lblMsg_1_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_1_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_1_1.Location = new System.Drawing.Point(145, 13);
            this.lblMsg_1_1.Name = "lblMsg_1_1";
            this.lblMsg_1_1.Size = new System.Drawing.Size(225, 79);
            this.lblMsg_1_1.TabIndex = 0;
            this.lblMsg_1_1.Text = "Benvenuto nel Wizad di caricamento oggetti di centrale da file.";
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(122, 229);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(80, 21);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Text = "< Indietro";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(204, 229);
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
            this.btnAnnulla.Location = new System.Drawing.Point(286, 229);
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
            this.panel2.Controls.Add(this.btnOpenFile);
            this.panel2.Controls.Add(this.txtFile);
            this.panel2.Controls.Add(this.lblMsg_2_3);
            this.panel2.Controls.Add(this.lblMsg_2_2);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(370, 224);
            this.panel2.TabIndex = 4;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Location = new System.Drawing.Point(329, 91);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(24, 23);
            this.btnOpenFile.TabIndex = 7;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(147, 93);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(177, 20);
            this.txtFile.TabIndex = 6;
            // 
            // lblMsg_2_3
            // 
            this.lblMsg_2_3.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_3.Location = new System.Drawing.Point(144, 198);
            this.lblMsg_2_3.Name = "lblMsg_2_3";
            this.lblMsg_2_3.Size = new System.Drawing.Size(190, 22);
            this.lblMsg_2_3.TabIndex = 2;
            this.lblMsg_2_3.Text = "Cliccare su Avanti per continuare";
            // 
            // lblMsg_2_2
            // 
            this.lblMsg_2_2.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_2_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_2_2.Location = new System.Drawing.Point(146, 9);
            this.lblMsg_2_2.Name = "lblMsg_2_2";
            this.lblMsg_2_2.Size = new System.Drawing.Size(205, 37);
            this.lblMsg_2_2.TabIndex = 1;
            this.lblMsg_2_2.Text = "Selezionare il file contenente la configurazione della centrale.";
            // 
            // btnFine
            // 
            this.btnFine.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFine.Location = new System.Drawing.Point(286, 229);
            this.btnFine.Name = "btnFine";
            this.btnFine.Size = new System.Drawing.Size(80, 21);
            this.btnFine.TabIndex = 6;
            this.btnFine.Text = "Fine";
            this.btnFine.UseVisualStyleBackColor = true;
            this.btnFine.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "All files|*.*";
            // 
            // lblMsg_3_1
            // 
            this.lblMsg_3_1.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_1.Location = new System.Drawing.Point(144, 64);
            this.lblMsg_3_1.Name = "lblMsg_3_1";
            this.lblMsg_3_1.Size = new System.Drawing.Size(205, 24);
            this.lblMsg_3_1.TabIndex = 1;
            this.lblMsg_3_1.Text = "Caricamento oggetti";
            // 
            // lblMsg_3_3
            // 
            this.lblMsg_3_3.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_3.Location = new System.Drawing.Point(144, 198);
            this.lblMsg_3_3.Name = "lblMsg_3_3";
            this.lblMsg_3_3.Size = new System.Drawing.Size(190, 22);
            this.lblMsg_3_3.TabIndex = 2;
            this.lblMsg_3_3.Text = "Cliccare su Fine per terminare.";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.lblMsg_3_2);
            this.panel3.Controls.Add(this.progressBar2);
            this.panel3.Controls.Add(this.progressBar1);
            this.panel3.Controls.Add(this.lblMsg_3_3);
            this.panel3.Controls.Add(this.lblMsg_3_1);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(367, 224);
            this.panel3.TabIndex = 5;
            // 
            // lblMsg_3_2
            // 
            this.lblMsg_3_2.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg_3_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg_3_2.Location = new System.Drawing.Point(147, 108);
            this.lblMsg_3_2.Name = "lblMsg_3_2";
            this.lblMsg_3_2.Size = new System.Drawing.Size(202, 20);
            this.lblMsg_3_2.TabIndex = 5;
            this.lblMsg_3_2.Text = "Caricamento oggetti";
            this.lblMsg_3_2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblMsg_3_2.Visible = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(149, 148);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(200, 11);
            this.progressBar2.TabIndex = 4;
            this.progressBar2.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(149, 131);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(200, 11);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // frmCaricaCentraleFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(368, 262);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnFine);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCaricaCentraleFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wizard caricamento centrale da file";
            this.Load += new System.EventHandler(this.frmCaricaCentraleFile_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
