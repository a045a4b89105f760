/*
 * Scope of analytics data; Domain is zero and therefore the default.
 */
namespace alnevan.galnelio.configuration
{
	public enum AnalyticsDataScope
	{
		Domain,
		Project,
	}
}
