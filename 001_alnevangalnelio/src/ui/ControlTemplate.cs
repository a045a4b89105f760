/*
 * Loadable app resource, read through ControlTemplateLoader as its Loader attribute names, that
 * holds a control's XML markup together with a collection of default parameters.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.xml;

namespace alnevan.galnelio.ui
{
	[Loader(typeof(ControlTemplateLoader))]
	public class ControlTemplate : AppResourceBase
	{
		private XmlData _control;
		private ParameterCollection _defaultParameters;
		public XmlData Control
		{
			get
			{
				return _control;
			}
			set
			{
				_control = value;
			}
		}
		public ParameterCollection DefaultParameters
		{
			get
			{
				return _defaultParameters;
			}
			set
			{
				_defaultParameters = value;
			}
		}

		public ControlTemplate()
		{
			Control = new XmlData();
			DefaultParameters = new ParameterCollection();
		}
		/// <summary>
		/// Base fields are copied by the AppResourceBase constructor. The markup text is copied
		/// only when the source has a non-empty value; a null or empty source Control leaves the
		/// copy with a fresh XmlData rather than null.
		/// </summary>
		public ControlTemplate(ControlTemplate controlTemplate) : base(controlTemplate)
		{
			Control = new XmlData();
			if ((controlTemplate.Control != null) && !string.IsNullOrEmpty(controlTemplate.Control.Value))
			{
				Control.Value = controlTemplate.Control.Value;
			}
			DefaultParameters = new ParameterCollection(controlTemplate.DefaultParameters);
		}
	}
}
