// Stand-in for Crystal Reports' report engine (CrystalDecisions.CrystalReports.Engine), a report renderer not available here: the report keeps its data, subreports and parameters for the viewer.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument
	{
		private readonly ReportDefinition _definition = new ReportDefinition();
		private readonly DataDefinition _data = new DataDefinition();
		private readonly SubreportsCollection _subreports = new SubreportsCollection();

		/// <summary>Nome del report (del file o del sottoreport).</summary>
		public string Name { get; internal set; }
		/// <summary>Dati dati al report con SetDataSource.</summary>
		public DataSet DataSource { get; private set; }

		public ReportDefinition ReportDefinition { get { return _definition; } }
		public DataDefinition DataDefinition { get { return _data; } }
		public SubreportsCollection Subreports { get { return _subreports; } }

		/// <summary>Il layout .rpt non si può leggere qui: se ne tiene il nome; un file mancante è un errore come nel motore vero.</summary>
		public void Load(string filename)
		{
			if (!File.Exists(filename))
				throw new FileNotFoundException("Report non trovato: " + filename, filename);
			Name = Path.GetFileNameWithoutExtension(filename);
		}

		public void SetDataSource(DataSet dataSet)
		{
			DataSource = dataSet;
		}

		public void SetParameterValue(string name, object val)
		{
			SetParameterValue(name, val, "");
		}

		/// <summary>Un parametro di sottoreport si elenca nel report principale, col nome del sottoreport, e va anche al sottoreport.</summary>
		public void SetParameterValue(string name, object val, string subreport)
		{
			_data.ParameterFields.Imposta(name, subreport, val);
			if (subreport != "")
				_subreports[subreport].SetParameterValue(name, val);
		}

		/// <summary>Chiude il report: lascia i dati che teneva.</summary>
		public void Close()
		{
			DataSource = null;
		}

		public void Dispose()
		{
			Close();
		}
	}

	public class ReportClass : ReportDocument
	{
		public virtual string ResourceName { get; set; }
	}

	/// <summary>I sottoreport per nome: il primo accesso a un nome lo crea, perché non c'è un .rpt da cui leggerli.</summary>
	public class SubreportsCollection : IEnumerable<ReportDocument>
	{
		private readonly List<ReportDocument> _items = new List<ReportDocument>();

		public ReportDocument this[string name]
		{
			get
			{
				ReportDocument r = _items.Find(x => x.Name == name);
				if (r == null)
				{
					r = new ReportDocument { Name = name };
					_items.Add(r);
				}
				return r;
			}
		}

		public IEnumerator<ReportDocument> GetEnumerator() { return _items.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
	}

	public class ReportDefinition
	{
		private readonly Sections _sections = new Sections();
		public Sections Sections { get { return _sections; } }
	}

	public class Sections : List<Section>
	{
	}

	public class Section
	{
		public string Name { get; set; }
	}

	public class DataDefinition
	{
		private readonly ParameterFieldDefinitions _parameters = new ParameterFieldDefinitions();
		public ParameterFieldDefinitions ParameterFields { get { return _parameters; } }
	}

	/// <summary>I parametri nell'ordine in cui sono stati impostati la prima volta.</summary>
	public class ParameterFieldDefinitions : List<ParameterFieldDefinition>
	{
		internal void Imposta(string name, string reportName, object val)
		{
			ParameterFieldDefinition p = Find(x => x.Name == name && x.ReportName == reportName);
			if (p == null)
			{
				p = new ParameterFieldDefinition { Name = name, ReportName = reportName };
				Add(p);
			}
			p.Value = val;
		}
	}

	public class ParameterFieldDefinition : IParameterField
	{
		public string Name { get; internal set; }
		public string ReportName { get; internal set; }
		public object Value { get; internal set; }
	}
}
