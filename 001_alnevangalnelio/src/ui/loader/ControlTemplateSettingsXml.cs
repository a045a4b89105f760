/*
 * Names for template settings: element, template, parameters and inline children; Parameters
 * shares its text with ActionXml.Parameters.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class ControlTemplateSettingsXml
	{
		public const string TemplateSettings = @"TemplateSettings";
        public const string Template = @"Template";
		public const string Parameters = @"Parameters";
		public const string InlineChildren = @"InlineChildren";
	}
}
