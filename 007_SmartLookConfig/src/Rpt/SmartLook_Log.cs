/*
 * Typed wrapper around the embedded Crystal Reports file SmartLook_Log.rpt, giving names to its
 * five sections and six parameter fields. Every accessor reads from the loaded report definition
 * by position, so the names stay correct only while the section and parameter order in the .rpt
 * file matches these indexes.
 */
namespace SmartLookConfig.Rpt
{
	public class SmartLook_Log:CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public SmartLook_Log()
		{
		}
		
		/// <summary>
		/// The engine loads the report from this embedded resource name; the setter ignores any
		/// assigned value, so the name cannot be changed at run time.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "SmartLook_Log.rpt";
			}
			set
			{
			}
		}
		
		
		/// <summary>
		/// Hidden from designer serialization and from the property grid, so the designer neither
		/// saves nor shows this property; the same holds for each property below.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{
			get
			{
				// Sections are indexed from zero, so Section1 is index 0 and Section5 is index 4.
				return this.ReportDefinition.Sections[0];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Par0
		{
			get
			{
				// Parameter_Par0 through Parameter_Par4 map to parameter indexes 0 to 4, and any
				// value passed to them must match what the report expects at that position.
				return this.DataDefinition.ParameterFields[0];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Par1
		{
			get
			{
				return this.DataDefinition.ParameterFields[1];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Par2
		{
			get
			{
				return this.DataDefinition.ParameterFields[2];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Par3
		{
			get
			{
				return this.DataDefinition.ParameterFields[3];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_Par4
		{
			get
			{
				return this.DataDefinition.ParameterFields[4];
			}
		}
		
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public CrystalDecisions.Shared.IParameterField Parameter_SmartLook_Logo_ParS0
		{
			get
			{
				// Sixth parameter field, index 5, placed after the five Par parameters.
				return this.DataDefinition.ParameterFields[5];
			}
		}
	}
}
