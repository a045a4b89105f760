/*
 * Element names for a single value and its plural list.
 */
namespace alnevan.galnelio.common.loader
{
	public static class StringValueXml
	{
		public const string Value = "Value";
		public const string Values = "Values";
	}
}
