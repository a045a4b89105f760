/*
 * Settings for a control built from a named template: the template name, the parameters passed to
 * it, and an InlineChildren flag, with a copy constructor that copies the parameters into a new
 * collection.
 */
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.ui
{
	public class ControlTemplateSettings : ControlSettings
	{
		private string _template;
		private ParameterCollection _parameters;
		private bool _inlineChildren;
		public string Template
		{
			get
			{
				return _template;
			}
			set
			{
				_template = value;
			}
		}
		public ParameterCollection Parameters
		{
			get
			{
				return _parameters;
			}
			set
			{
				_parameters = value;
			}
		}
		public bool InlineChildren
		{
			get
			{
				return _inlineChildren;
			}
			set
			{
				_inlineChildren = value;
			}
		}

		/// <summary>
		/// Parameters starts as an empty collection, while Template stays null and InlineChildren
		/// false.
		/// </summary>
		public ControlTemplateSettings()
		{
			Parameters = new ParameterCollection();
		}
		public ControlTemplateSettings(ControlTemplateSettings controlTemplateSettings)
		{
			Template = controlTemplateSettings.Template;
			InlineChildren = controlTemplateSettings.InlineChildren;
			// A null source collection still yields an empty collection, so Parameters is non-null
			// after either constructor; the early return skips the item loop.
			if (controlTemplateSettings.Parameters == null)
			{
				Parameters = new ParameterCollection();
				return;
			}
			Parameters = new ParameterCollection(controlTemplateSettings.Parameters);
			foreach (Parameter item in controlTemplateSettings.Parameters)
			{
				Parameters.Add(new Parameter(item));
			}
		}
	}
}
