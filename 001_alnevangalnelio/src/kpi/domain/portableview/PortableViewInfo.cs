/*
 * Pairs a report name with a view name as plain settable properties.
 */
namespace alnevan.galnelio.kpi.domain.portableview
{
	public class PortableViewInfo
	{
		public string reportName { get; set; }
		public string viewName { get; set; }
	}
}
