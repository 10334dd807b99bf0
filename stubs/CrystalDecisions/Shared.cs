// Stand-in for Crystal Reports' shared types (CrystalDecisions.Shared), a report renderer not available here.
namespace CrystalDecisions.Shared
{
	/// <summary>Un parametro del report (vedi ParameterFieldDefinition).</summary>
	public interface IParameterField
	{
	}
}
