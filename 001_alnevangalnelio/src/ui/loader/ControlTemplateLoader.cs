/*
 * Reads and writes control templates as app resources. The base loader handles the shared part,
 * and this class adds an optional Control XML fragment and an optional set of default parameters.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.xml;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;

namespace alnevan.galnelio.ui.loader
{
	public class ControlTemplateLoader : AppResourceLoaderBase<ControlTemplate>
	{
		public ControlTemplateLoader() : base("ControlTemplate", "ControlTemplates")
		{

		}
		/// <summary>
		/// The base class reads its part first. Both children are optional, and when one is absent
		/// its property is left as it was.
		/// </summary>
		protected override void createFromXml(XElement controlTemplateXml, ControlTemplate controlTemplate)
		{
			base.createFromXml (controlTemplateXml, controlTemplate);

			XElement controlXml = controlTemplateXml.Element ("Control");

			if (controlXml != null)
			{
				// The Control element is wrapped as XML data and is not parsed here.
				controlTemplate.Control = new XmlData(controlXml);
			}

			XElement defaultParametersXml = controlTemplateXml.Element ("DefaultParameters");
			if(defaultParametersXml != null)
			{
				ParameterCollectionLoader loader = new ParameterCollectionLoader ();
				controlTemplate.DefaultParameters = loader.CreateFromXml (defaultParametersXml);
			}
		}

		protected override void createXml(ControlTemplate controlTemplate, XElement controlTemplateXml)
		{
			base.createXml (controlTemplate, controlTemplateXml);

			// A Control whose value is empty produces no element on write.
			if (controlTemplate.Control != null && !string.IsNullOrEmpty (controlTemplate.Control.Value)) {
				controlTemplateXml.Add (controlTemplate.Control.ToXml ());
			}

			if (controlTemplate.DefaultParameters != null) {
				ParameterCollectionLoader loader = new ParameterCollectionLoader ();
				// Written under DefaultParameters, the same name createFromXml reads, so the
				// parameters survive a round trip.
				controlTemplateXml.Add (loader.CreateXml (controlTemplate.DefaultParameters, "DefaultParameters"));
			}
		}
	}
}
