/*
 * Options for CostTaxManager; the flag makes it also react to status attribute changes.
 */
namespace alnevan.galnelio.hub.cost
{
	public class CostTaxManagerOptions
	{
		public bool HandlePlatformSideStatusChanges { get; set; }
	}
}
