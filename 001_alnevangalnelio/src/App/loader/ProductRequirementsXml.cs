/*
 * Name strings for product requirements, including a singular and plural pair for software
 * requirements; Requirements repeats text also declared in ProductInfoXml.
 */
namespace alnevan.galnelio.app.loader
{
	public static class ProductRequirementsXml
	{
		public const string Requirements = "Requirements";
		public const string PlatformLicense = "PlatformLicense";
		public const string Browser = "Browser";
		public const string SoftwareRequirement = "SoftwareRequirement";
		public const string SoftwareRequirements = "SoftwareRequirements";
		public const string Name = "Name";
	}
}
