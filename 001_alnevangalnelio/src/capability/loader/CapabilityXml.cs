/*
 * Element and attribute names used when loading capability definitions from XML, with Capabilities
 * as the plural.
 */
namespace alnevan.galnelio.capability.loader
{
	public static class CapabilityXml
	{
		public const string Capability = "Capability";
		public const string Capabilities = "Capabilities";
		public const string Name = "Name";
		public const string Ref = "Ref";
		public const string Enabled = "Enabled";
		public const string Settings = "Settings";
	}
}
