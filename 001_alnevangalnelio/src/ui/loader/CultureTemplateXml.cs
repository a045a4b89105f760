/*
 * Two names, Controls and CultureCode; Controls matches ControlXml.Controls.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class CultureTemplateXml
	{
		public const string Controls = @"Controls";
		public const string CultureCode = @"CultureCode";
	}
}
