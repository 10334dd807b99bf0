// Stand-in for Crystal Reports' report-source namespace (CrystalDecisions.ReportSource), a report renderer not available here: 007 only names the namespace in a using directive.
namespace CrystalDecisions.ReportSource
{
	internal static class ReportSourceNamespace
	{
	}
}
