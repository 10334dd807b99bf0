/*
 * Shows a Crystal report in a Windows form, built from a DataSet the caller passes in. On Load,
 * the form builds a one-row logo DataSet from a bitmap and loads the layout picked by the report
 * type. It then binds a copy of the caller's data, with the Tipo codes turned into localized
 * labels, sets localized parameters and gives the document to the viewer. If the data is null or
 * empty, or any step throws, the form shows a message and closes. The report document is kept in a
 * field so Dispose can close it, and Escape also closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
using System.Drawing;

namespace SmartLookConfig
{
	/// <summary>
	/// Summary description for frmStampe.
	/// </summary>
	public class frmStampe : System.Windows.Forms.Form
	{
		#region Dim.
		private CrystalDecisions.Windows.Forms.CrystalReportViewer CRViewer;
		private DataSet _MyDs;
		/// <summary>
		/// Picks the layout in Load; only 100 loads a report file and binds data.
		/// </summary>
		private byte _RPT_TYPE;
		private byte _RPT_SUBTYPE;
		protected globaldatatype _DatiGlobali;
		/// <summary>
		/// Holds the document created in Load so Dispose can close and release it.
		/// </summary>
		private ReportDocument _Report;
		#endregion
		
		#region "Frame iniziale"
		/// <summary>
		/// Only stores the arguments; the data is first read when Load fires.
		/// </summary>
		public frmStampe(DataSet MyDs, globaldatatype DatiGlob, byte RptType, byte RptSubType)
		{
			this._MyDs = MyDs;
			this._DatiGlobali= DatiGlob;
			_RPT_TYPE = RptType;
			_RPT_SUBTYPE = RptSubType;
			InitializeComponent();
		}
		#endregion

		#region "Caricamento Stampe da linguaggio"
		public void CaricaLingua()
		{
			this.Text = StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 100, true);
		}
		#endregion

		#region "Codifica elementi"
		/// <summary>
		/// Maps an event code to one of three labels from the string table: the four logon/logoff
		/// codes give string 113, CMD gives 114, and any other code, empty included, gives 115.
		/// </summary>
		private string CodificaTipoEvento(string sEvento)
		{
			string c = "";
			switch(sEvento)
			{
				case "LOGON_C":
				case "LOGOFF_C":
				case "LOGON_M":
				case "LOGOFF_M":
					c = StringheFunct.CercaStringa(20015, this._DatiGlobali.StringheGlobali, 113, true);
					break;
				case "CMD":
					c = StringheFunct.CercaStringa(20015, this._DatiGlobali.StringheGlobali, 114, true);
					break;
				default:
					c = StringheFunct.CercaStringa(20015, this._DatiGlobali.StringheGlobali, 115, true);
					break;
			}
			return(c);
		}
		#endregion

		#region "Creazione dataset di stampa e riempimento logo"
		/// <summary>
		/// Crea dataset da utilizzare nei report
		/// </summary>
		private void CreaDataset(ref DataSet ds,byte Tipo)
		{
			// Tipo 0 builds the logo table schema, Tipo 100 recodes the Tipo column of table 0 in
			// place, and any other value does nothing.
			int j;
			switch(Tipo)
			{

				case 0:
					// Expects an empty DataSet, so this table becomes Tables[0], which the later
					// code indexes.
					ds.Tables.Add("logo");
					ds.Tables[0].Columns.Add("Logo", typeof(byte[]));
					ds.Tables[0].Columns.Add("Stringa1");
					ds.Tables[0].Columns.Add("Stringa2");
					ds.Tables[0].Columns.Add("Stringa3");
					ds.Tables[0].Columns.Add("Stringa4");
					break;
				case 100:
					for (j = 0 ; j < ds.Tables[0].Rows.Count ; j++) 
					{
						// Convert.ToString turns DBNull into an empty string, which falls to the
						// default label.
						ds.Tables[0].Rows[j]["Tipo"] = (string)CodificaTipoEvento(System.Convert.ToString(ds.Tables[0].Rows[j]["Tipo"]));
					}
					break;
			}
		}

		/// <summary>
		/// Aggiunge logo alla tabella
		/// </summary>
		private byte[] AggiungiLogo()
		{
			MyModule mm = new MyModule();
			// Image.FromFile throws if the bitmap is missing; Load's catch then shows the error
			// and closes the form.
			Image imgtostore = 
				Image.FromFile(Path.Combine(mm.gPercorsoData(), "install", "logostampe.bmp"));
			using (MemoryStream memStream = new MemoryStream())
			{
				((Bitmap)imgtostore).Save(memStream, 
					System.Drawing.Imaging.ImageFormat.Bmp);
				// The image is saved again as BMP bytes to fit the byte[] Logo column.
				return memStream.ToArray();
			}
		}

		/// <summary>
		/// Riempie il dataset del logo prendendolo dalla cartella install
		/// </summary>
		private void RiempiDatasetlogo(ref DataSet ds)
		{
			// Clearing first keeps exactly one logo row, whose four text columns are empty.
			ds.Tables[0].Rows.Clear();
			ds.Tables[0].Rows.Add(new object[]{AggiungiLogo(),"","","",""});
		}
		#endregion

		#region "Frame stampa logbook"
		private void frmStampe_Load(object sender, System.EventArgs e)
		{
			CrystalDecisions.CrystalReports.Engine.ReportDocument MyRep;
			MyRep = new ReportDocument();
			_Report = MyRep;
			MyModule mm = new MyModule();
			DataSet ds,dsls;
			string PathStampe;
			PathStampe = mm.gPercorsoData() +"Rpt\\";
			try
			{
				dsls = new DataSet();
				// Building the logo data first means a missing bitmap stops Load before any report
				// is loaded.
				CreaDataset(ref dsls,0);
				RiempiDatasetlogo(ref dsls);
				CaricaLingua();
				if (_MyDs!=null)
				{
					if (_MyDs.Tables[0].Rows.Count >0)
					{
						switch(_RPT_TYPE)
						{
							case 100:
								MyRep.Load(PathStampe + @"\SmartLook_Log.rpt");
								// The logo subreport gets its own data source, separate from the
								// main data.
								MyRep.Subreports["SmartLook_Logo"].SetDataSource(dsls);
								// Works on a copy so that recoding Tipo leaves the caller's
								// DataSet unchanged.
								ds = _MyDs.Copy();
								CreaDataset(ref ds,_RPT_TYPE);
								MyRep.SetDataSource(ds);
								MyRep.SetParameterValue("Par0", (string)StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 101, true));
								MyRep.SetParameterValue("Par1",(string)StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 102, true));
								MyRep.SetParameterValue("Par2", (string)StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 103, true));
								MyRep.SetParameterValue("Par3", (string)StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 104, true));
								MyRep.SetParameterValue("Par4", (string)StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 105, true));
								// The third argument sends this parameter to the logo subreport
								// rather than the main report.
								MyRep.SetParameterValue("ParS0", (string)StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 106, true), "SmartLook_Logo");
								break;
						}
						// The viewer is given the document only after its data and parameters are
						// set.
						CRViewer.ReportSource = MyRep;
						CRViewer.Refresh();
					}
					else
					{
						// The same message 107 is shown for an empty table and, below, for a null
						// DataSet.
						MessageBox.Show(StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 107, true));
						this.Close();
					}
				}
				else
				{
					MessageBox.Show(StringheFunct.CercaStringa(20025, this._DatiGlobali.StringheGlobali, 107, true));
					this.Close();
				}
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message);
				this.Close();
			}
		}
		#endregion

		private void frmStampe_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// This is seen at form level because KeyPreview is enabled in InitializeComponent.
			if (e.KeyChar == (char) System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (_Report != null)
				{
					// Close runs before Dispose; setting the field to null stops a second call
					// from touching the document again.
					_Report.Close();
					_Report.Dispose();
					_Report = null;
				}
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.IContainer components;

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CRViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			this.CRViewer.ActiveViewIndex = -1;
			this.CRViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CRViewer.DisplayGroupTree = false;
			this.CRViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CRViewer.Location = new System.Drawing.Point(0, 0);
			this.CRViewer.Name = "CRViewer";
			this.CRViewer.SelectionFormula = "";
			this.CRViewer.ShowRefreshButton = false;
			this.CRViewer.Size = new System.Drawing.Size(674, 525);
			this.CRViewer.TabIndex = 2;
			this.CRViewer.ViewTimeSelectionFormula = "";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(674, 525);
			this.Controls.Add(this.CRViewer);
			this.KeyPreview = true;
			this.Name = "frmStampe";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Stampe";
			this.Load += new System.EventHandler(this.frmStampe_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmStampe_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
