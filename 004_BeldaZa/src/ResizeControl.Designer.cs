namespace BeldaZa
{
    partial class ResizeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.NodeBC = new System.Windows.Forms.Panel();
            this.NodeTC = new System.Windows.Forms.Panel();
            this.NodeMR = new System.Windows.Forms.Panel();
            this.NodeML = new System.Windows.Forms.Panel();
            this.NodeTR = new System.Windows.Forms.Panel();
            this.NodeTL = new System.Windows.Forms.Panel();
            this.NodeBL = new System.Windows.Forms.Panel();
            this.NodeBR = new System.Windows.Forms.Panel();
            this.pnlLineR = new System.Windows.Forms.Panel();
            this.pnlLineL = new System.Windows.Forms.Panel();
            this.pnlLineU = new System.Windows.Forms.Panel();
            this.pnlLineD = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // NodeBC
            // 
            this.NodeBC.BackColor = System.Drawing.Color.White;
            this.NodeBC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeBC.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.NodeBC.Location = new System.Drawing.Point(77, 158);
            this.NodeBC.Name = "NodeBC";
            this.NodeBC.Size = new System.Drawing.Size(8, 8);
            this.NodeBC.TabIndex = 0;
            this.NodeBC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeBC_MouseMove);
            this.NodeBC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeBC_MouseDown);
            this.NodeBC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeBC_MouseUp);
            // 
            // NodeTC
            // 
            this.NodeTC.BackColor = System.Drawing.Color.White;
            this.NodeTC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeTC.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.NodeTC.Location = new System.Drawing.Point(77, 3);
            this.NodeTC.Name = "NodeTC";
            this.NodeTC.Size = new System.Drawing.Size(8, 8);
            this.NodeTC.TabIndex = 1;
            this.NodeTC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeTC_MouseMove);
            this.NodeTC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeTC_MouseDown);
            this.NodeTC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeTC_MouseUp);
            // 
            // NodeMR
            // 
            this.NodeMR.BackColor = System.Drawing.Color.White;
            this.NodeMR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeMR.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.NodeMR.Location = new System.Drawing.Point(160, 82);
            this.NodeMR.Name = "NodeMR";
            this.NodeMR.Size = new System.Drawing.Size(8, 8);
            this.NodeMR.TabIndex = 2;
            this.NodeMR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeMR_MouseMove);
            this.NodeMR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeMR_MouseDown);
            this.NodeMR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeMR_MouseUp);
            // 
            // NodeML
            // 
            this.NodeML.BackColor = System.Drawing.Color.White;
            this.NodeML.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeML.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.NodeML.Location = new System.Drawing.Point(3, 82);
            this.NodeML.Name = "NodeML";
            this.NodeML.Size = new System.Drawing.Size(8, 8);
            this.NodeML.TabIndex = 1;
            this.NodeML.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeML_MouseMove);
            this.NodeML.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeML_MouseDown);
            this.NodeML.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeML_MouseUp);
            // 
            // NodeTR
            // 
            this.NodeTR.BackColor = System.Drawing.Color.White;
            this.NodeTR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeTR.Cursor = System.Windows.Forms.Cursors.SizeNESW;
            this.NodeTR.Location = new System.Drawing.Point(160, 4);
            this.NodeTR.Name = "NodeTR";
            this.NodeTR.Size = new System.Drawing.Size(8, 8);
            this.NodeTR.TabIndex = 3;
            this.NodeTR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeTR_MouseMove);
            this.NodeTR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeTR_MouseDown);
            this.NodeTR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeTR_MouseUp);
            // 
            // NodeTL
            // 
            this.NodeTL.BackColor = System.Drawing.Color.White;
            this.NodeTL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeTL.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.NodeTL.Location = new System.Drawing.Point(3, 4);
            this.NodeTL.Name = "NodeTL";
            this.NodeTL.Size = new System.Drawing.Size(8, 8);
            this.NodeTL.TabIndex = 1;
            this.NodeTL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeTL_MouseMove);
            this.NodeTL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeTL_MouseDown);
            this.NodeTL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeTL_MouseUp);
            // 
            // NodeBL
            // 
            this.NodeBL.BackColor = System.Drawing.Color.White;
            this.NodeBL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeBL.Cursor = System.Windows.Forms.Cursors.SizeNESW;
            this.NodeBL.Location = new System.Drawing.Point(3, 156);
            this.NodeBL.Name = "NodeBL";
            this.NodeBL.Size = new System.Drawing.Size(8, 8);
            this.NodeBL.TabIndex = 1;
            this.NodeBL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeBL_MouseMove);
            this.NodeBL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeBL_MouseDown);
            this.NodeBL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeBL_MouseUp);
            // 
            // NodeBR
            // 
            this.NodeBR.BackColor = System.Drawing.Color.White;
            this.NodeBR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NodeBR.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.NodeBR.Location = new System.Drawing.Point(160, 156);
            this.NodeBR.Name = "NodeBR";
            this.NodeBR.Size = new System.Drawing.Size(8, 8);
            this.NodeBR.TabIndex = 1;
            this.NodeBR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NodeBR_MouseMove);
            this.NodeBR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NodeBR_MouseDown);
            this.NodeBR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NodeBR_MouseUp);
            // 
            // pnlLineR
            // 
            this.pnlLineR.BackColor = System.Drawing.Color.DarkGray;
            this.pnlLineR.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.pnlLineR.Location = new System.Drawing.Point(155, 11);
            this.pnlLineR.Name = "pnlLineR";
            this.pnlLineR.Size = new System.Drawing.Size(4, 148);
            this.pnlLineR.TabIndex = 4;
            this.pnlLineR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseMove);
            this.pnlLineR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseDown);
            this.pnlLineR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseUp);
            // 
            // pnlLineL
            // 
            this.pnlLineL.BackColor = System.Drawing.Color.DarkGray;
            this.pnlLineL.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.pnlLineL.Location = new System.Drawing.Point(11, 10);
            this.pnlLineL.Name = "pnlLineL";
            this.pnlLineL.Size = new System.Drawing.Size(4, 148);
            this.pnlLineL.TabIndex = 5;
            this.pnlLineL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseMove);
            this.pnlLineL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseDown);
            this.pnlLineL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseUp);
            // 
            // pnlLineU
            // 
            this.pnlLineU.BackColor = System.Drawing.Color.DarkGray;
            this.pnlLineU.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.pnlLineU.Location = new System.Drawing.Point(11, 10);
            this.pnlLineU.Name = "pnlLineU";
            this.pnlLineU.Size = new System.Drawing.Size(148, 4);
            this.pnlLineU.TabIndex = 6;
            this.pnlLineU.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseMove);
            this.pnlLineU.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseDown);
            this.pnlLineU.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseUp);
            // 
            // pnlLineD
            // 
            this.pnlLineD.BackColor = System.Drawing.Color.DarkGray;
            this.pnlLineD.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.pnlLineD.Location = new System.Drawing.Point(11, 155);
            this.pnlLineD.Name = "pnlLineD";
            this.pnlLineD.Size = new System.Drawing.Size(148, 4);
            this.pnlLineD.TabIndex = 7;
            this.pnlLineD.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseMove);
            this.pnlLineD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseDown);
            this.pnlLineD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseUp);
            // 
            // ResizeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.NodeBR);
            this.Controls.Add(this.NodeBL);
            this.Controls.Add(this.NodeTL);
            this.Controls.Add(this.NodeTR);
            this.Controls.Add(this.NodeML);
            this.Controls.Add(this.NodeMR);
            this.Controls.Add(this.NodeTC);
            this.Controls.Add(this.NodeBC);
            this.Controls.Add(this.pnlLineD);
            this.Controls.Add(this.pnlLineU);
            this.Controls.Add(this.pnlLineL);
            this.Controls.Add(this.pnlLineR);
            this.Name = "ResizeControl";
            this.Size = new System.Drawing.Size(171, 166);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlLine_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel NodeBC;
        private System.Windows.Forms.Panel NodeTC;
        private System.Windows.Forms.Panel NodeMR;
        private System.Windows.Forms.Panel NodeML;
        private System.Windows.Forms.Panel NodeTR;
        private System.Windows.Forms.Panel NodeTL;
        private System.Windows.Forms.Panel NodeBL;
        private System.Windows.Forms.Panel NodeBR;
        private System.Windows.Forms.Panel pnlLineR;
        private System.Windows.Forms.Panel pnlLineL;
        private System.Windows.Forms.Panel pnlLineU;
        private System.Windows.Forms.Panel pnlLineD;
    }
}
