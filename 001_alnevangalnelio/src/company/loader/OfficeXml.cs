/*
 * Element names for a single office and its plural list.
 */
namespace alnevan.galnelio.company.loader
{
	public static class OfficeXml
	{
		public const string Office = "Office";
		public const string Offices = "Offices";
	}
}
