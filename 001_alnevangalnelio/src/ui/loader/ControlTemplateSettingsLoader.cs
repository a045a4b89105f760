/*
 * Maps a template reference, an InlineChildren flag and an optional parameter collection to and
 * from a TemplateSettings element, which ControlSettingsLoader routes here by name.
 */
using System.Xml.Linq;
using alnevan.galnelio.parameter;
using alnevan.galnelio.utility;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.xml;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui.loader
{
	public class ControlTemplateSettingsLoader : LoaderBase<ControlTemplateSettings>
	{
		public ControlTemplateSettingsLoader () : base ("TemplateSettings", "TemplateSettings")
		{
		}

		protected override void createFromXml (XElement controlTemplateSettingsXml, ControlTemplateSettings controlTemplateSettings)
		{
			controlTemplateSettings.Template = XDocExtensions.GetString (controlTemplateSettingsXml, "Template");
            controlTemplateSettings.InlineChildren = XDocExtensions.GetBool(controlTemplateSettingsXml, "InlineChildren");

			XElement parametersXml = controlTemplateSettingsXml.Element ("Parameters");

			// Parameters stays unset when the element has no Parameters child.
			if (parametersXml != null)
			{
				ParameterCollectionLoader loader = new ParameterCollectionLoader ();
				controlTemplateSettings.Parameters = loader.CreateFromXml (parametersXml);
			}
		}

		protected override void createXml(ControlTemplateSettings controlTemplateSettings, System.Xml.Linq.XElement controlTemplateSettingsXml)
		{
			// The (string) cast gives the null a type, so the call binds to a string overload of
			// SetValue.
			XDocExtensions.SetValue (controlTemplateSettingsXml, "Template", controlTemplateSettings.Template, (string)null);
			XDocExtensions.SetValue (controlTemplateSettingsXml, "InlineChildren", controlTemplateSettings.InlineChildren, false);

			if (controlTemplateSettings.Parameters != null)
			{
				ParameterCollectionLoader loader = new ParameterCollectionLoader ();
				// Reading looks for a literal Parameters child, so ControlXml.Parameters must name
				// that same element for these parameters to be read back.
				controlTemplateSettingsXml.Add (loader.CreateXml (controlTemplateSettings.Parameters, ControlXml.Parameters));
			}
		}
	}
}
