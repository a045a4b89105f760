/*
 * Names for a control template, its list, its control and default parameters; DefaultParameters
 * differs from plain Parameters.
 */
namespace alnevan.galnelio.ui.loader
{
	public static class ControlTemplateXml
	{
		public const string ControlTemplate = @"ControlTemplate";
		public const string ControlTemplates = @"ControlTemplates";
        public const string Control = @"Control";
		public const string DefaultParameters = @"DefaultParameters";
	}
}
