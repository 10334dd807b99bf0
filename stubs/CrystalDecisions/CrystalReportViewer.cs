// Stand-in for Crystal Reports' viewer control (CrystalDecisions.Windows.Forms), a report renderer not available here: it shows the report's parameters and rows in grids.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : UserControl
	{
		private object _reportSource;

		public int ActiveViewIndex { get; set; }
		public bool DisplayGroupTree { get; set; }
		public bool ShowRefreshButton { get; set; }
		public string SelectionFormula { get; set; }
		public string ViewTimeSelectionFormula { get; set; }

		/// <summary>Il report da mostrare (un ReportDocument).</summary>
		public object ReportSource
		{
			get { return _reportSource; }
			set { _reportSource = value; Mostra(); }
		}

		public override void Refresh()
		{
			Mostra();
			base.Refresh();
		}

		/// <summary>In alto titolo, parametri e dati dei sottoreport; sotto, a tutta area, le righe del report.</summary>
		private void Mostra()
		{
			SuspendLayout();
			while (Controls.Count > 0)
				Controls[0].Dispose();
			ReportDocument rep = _reportSource as ReportDocument;
			if (rep != null)
			{
				Controls.Add(Griglia(rep.DataSource != null && rep.DataSource.Tables.Count > 0 ? rep.DataSource.Tables[0] : null, DockStyle.Fill));
				List<Control> alto = new List<Control>();
				alto.Add(new Label { Text = rep.Name, Dock = DockStyle.Top, Font = new Font(Font, FontStyle.Bold), Height = 24, TextAlign = ContentAlignment.MiddleLeft });
				DataTable par = new DataTable("Parametri");
				par.Columns.Add("Report");
				par.Columns.Add("Parametro");
				par.Columns.Add("Valore");
				foreach (ParameterFieldDefinition p in rep.DataDefinition.ParameterFields)
					par.Rows.Add(p.ReportName, p.Name, Convert.ToString(p.Value));
				alto.Add(Griglia(par, DockStyle.Top));
				foreach (ReportDocument sub in rep.Subreports)
					if (sub.DataSource != null && sub.DataSource.Tables.Count > 0)
						alto.Add(Griglia(sub.DataSource.Tables[0], DockStyle.Top));
				for (int i = alto.Count - 1; i >= 0; i--)
					Controls.Add(alto[i]);
			}
			ResumeLayout(true);
		}

		private static DataGridView Griglia(DataTable t, DockStyle dock)
		{
			DataGridView g = new DataGridView
			{
				Dock = dock, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
				RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
				AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells, DataSource = t
			};
			// Le immagini (byte[], come il logo) vanno in una colonna immagine, che la griglia di Mono non genera da sé.
			if (t != null)
				foreach (DataColumn c in t.Columns)
					if (c.DataType == typeof(byte[]) && !g.Columns.Contains(c.ColumnName))
						g.Columns.Insert(c.Ordinal, new DataGridViewImageColumn { Name = c.ColumnName, HeaderText = c.ColumnName, DataPropertyName = c.ColumnName });
			if (dock == DockStyle.Top && t != null)
				g.Height = Math.Min(200, g.ColumnHeadersHeight + (t.Rows.Count + 1) * g.RowTemplate.Height);
			return g;
		}
	}
}
