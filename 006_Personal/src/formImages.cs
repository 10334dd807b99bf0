/*
 * Windows Forms window that loads five stacked pictures and two image lists from its embedded
 * resources and exposes them as public fields, and whose Dispose frees the image lists through the
 * shared components container.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Personal
{
	/// <summary>
	/// Descrizione di Images.
	/// </summary>
	public class FormImages : System.Windows.Forms.Form
	{
		/// <summary>
		/// The picture boxes sit at x 0, 207 pixels apart (0, 207, 414, 621, 828), and AutoSize
		/// lets each loaded image set its final size.
		/// </summary>
		public System.Windows.Forms.PictureBox Centrale1;
		public System.Windows.Forms.PictureBox Centrale2;
		public System.Windows.Forms.PictureBox Centrale3;
		public System.Windows.Forms.PictureBox Centrale4;
		public System.Windows.Forms.PictureBox Centrale5;
		/// <summary>
		/// Each image list holds two entries keyed by file name at indices 0 and 1.
		/// </summary>
		public System.Windows.Forms.ImageList imageList2;
		public System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormImages()
		{
			//
			// Necessario per il supporto della finestra di progettazione
			//
			InitializeComponent();
		}

		
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only when disposing is true, not on the
			// finalizer path.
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
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto di questo metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImages));
			this.Centrale1 = new System.Windows.Forms.PictureBox();
			this.Centrale2 = new System.Windows.Forms.PictureBox();
			this.Centrale3 = new System.Windows.Forms.PictureBox();
			this.Centrale4 = new System.Windows.Forms.PictureBox();
			this.Centrale5 = new System.Windows.Forms.PictureBox();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.Centrale1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale5)).BeginInit();
			this.SuspendLayout();
			// 
			// Centrale1
			// 
			this.Centrale1.Image = ((System.Drawing.Image)(resources.GetObject("Centrale1.Image")));
			this.Centrale1.Location = new System.Drawing.Point(0, 0);
			this.Centrale1.Name = "Centrale1";
			this.Centrale1.Size = new System.Drawing.Size(1760, 201);
			this.Centrale1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.Centrale1.TabIndex = 0;
			this.Centrale1.TabStop = false;
			// 
			// Centrale2
			// 
			this.Centrale2.Image = ((System.Drawing.Image)(resources.GetObject("Centrale2.Image")));
			this.Centrale2.Location = new System.Drawing.Point(0, 207);
			this.Centrale2.Name = "Centrale2";
			this.Centrale2.Size = new System.Drawing.Size(1760, 201);
			this.Centrale2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.Centrale2.TabIndex = 1;
			this.Centrale2.TabStop = false;
			// 
			// Centrale3
			// 
			this.Centrale3.Image = ((System.Drawing.Image)(resources.GetObject("Centrale3.Image")));
			this.Centrale3.Location = new System.Drawing.Point(0, 414);
			this.Centrale3.Name = "Centrale3";
			this.Centrale3.Size = new System.Drawing.Size(1760, 201);
			this.Centrale3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.Centrale3.TabIndex = 2;
			this.Centrale3.TabStop = false;
			// 
			// Centrale4
			// 
			this.Centrale4.Image = ((System.Drawing.Image)(resources.GetObject("Centrale4.Image")));
			this.Centrale4.InitialImage = ((System.Drawing.Image)(resources.GetObject("Centrale4.InitialImage")));
			this.Centrale4.Location = new System.Drawing.Point(0, 621);
			this.Centrale4.Name = "Centrale4";
			this.Centrale4.Size = new System.Drawing.Size(1760, 201);
			this.Centrale4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.Centrale4.TabIndex = 3;
			this.Centrale4.TabStop = false;
			// 
			// Centrale5
			// 
			this.Centrale5.Image = ((System.Drawing.Image)(resources.GetObject("Centrale5.Image")));
			this.Centrale5.InitialImage = ((System.Drawing.Image)(resources.GetObject("Centrale5.InitialImage")));
			this.Centrale5.Location = new System.Drawing.Point(0, 828);
			this.Centrale5.Name = "Centrale5";
			this.Centrale5.Size = new System.Drawing.Size(1760, 201);
			this.Centrale5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.Centrale5.TabIndex = 4;
			this.Centrale5.TabStop = false;
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName(0, "SmallAntincendio.bmp");
			this.imageList2.Images.SetKeyName(1, "SmallAntintrusione.bmp");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Antincendio.bmp");
			this.imageList1.Images.SetKeyName(1, "Antintrusione.bmp");
			// 
			// FormImages
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1284, 1002);
			this.Controls.Add(this.Centrale5);
			this.Controls.Add(this.Centrale4);
			this.Controls.Add(this.Centrale3);
			this.Controls.Add(this.Centrale2);
			this.Controls.Add(this.Centrale1);
			this.Name = "FormImages";
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.Centrale1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Centrale5)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
              
		#endregion
	}
}
