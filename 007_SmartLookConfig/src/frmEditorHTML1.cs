/*
 * A sizable tool window, kept off the taskbar, holding a single HTML editor docked to fill it; the
 * constructor stores the path and global data, builds the controls, then hands the path to the
 * editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartLookConfig
{
	/// <summary>
	/// Summary description for frmEditorHTML1.
	/// </summary>
	public class frmEditorHTML1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private globaldatatype _DatiGlobali;
		private string _sPath="";

		#region Member

		private TheHtmlEditor.TheHtmlEditor theHtmlEditor1;

		#endregion


		public frmEditorHTML1(string sPath,globaldatatype DatiGlobali)
		{
			_sPath=sPath;
			_DatiGlobali=DatiGlobali;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must follow InitializeComponent, which creates the editor; before that call the
			// field is null.
			this.theHtmlEditor1.pathLoad=_sPath;
		
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on explicit disposal; the docked editor is released with
			// the form's Controls by base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.theHtmlEditor1 = new TheHtmlEditor.TheHtmlEditor();
			this.SuspendLayout();
			// 
			// theHtmlEditor1
			// 
			this.theHtmlEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theHtmlEditor1.Location = new System.Drawing.Point(0, 0);
			this.theHtmlEditor1.Name = "theHtmlEditor1";
			this.theHtmlEditor1.Size = new System.Drawing.Size(592, 566);
			this.theHtmlEditor1.TabIndex = 0;
			// 
			// frmEditorHTML1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 566);
			this.Controls.Add(this.theHtmlEditor1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmEditorHTML1";
			this.ShowInTaskbar = false;
			this.ShowIcon=false;
			this.Load += new System.EventHandler(this.frmEditorHTML1_Load);
			this.ResumeLayout(false);

		}
#endregion



		private void CaricaLingua()
		{  
		}

		private void frmEditorHTML1_Load(object sender, System.EventArgs e)
		{
			
			CaricaLingua();
		}

		
	}
}
