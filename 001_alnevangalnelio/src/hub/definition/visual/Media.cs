/*
 * Describes a media field that can hold one nested Panel. The panel is kept both as an object and
 * as a child property set named Panel. The setter writes both, onPropertiesSet rebuilds the object
 * from loaded properties, and culturize passes the tokenizer on to the panel so its text is
 * localized along with the field.
 */
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class Media : Field<Media>
	{
		#region Constructors
		public Media() : base( "Media" )
		{
		}
		
		public Media(PropertyCollection properties) : base( properties )
		{
		}
		#endregion

		#region Properties
		[Bindable(true)]
		public Panel Panel()
		{
			return _panel;
		}

		public Media Panel( Panel panel )
		{
			_panel = panel;
			// Keeps the stored properties in step with the cached panel; a null panel passes null
			// properties.
			Properties.Properties("Panel",panel != null ? panel.Properties : null);
			return this;
		}
		#endregion

		public override string Type
		{
			get { return "Media"; }
		}


		#region Methods
		#endregion

		#region Nested types
		#endregion

		#region Fields
		private Panel _panel;
		#endregion

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var panels = Properties.Properties("Panel");
			if (panels != null)
				_panel = new Panel(panels);
		}

		protected override void culturize(Func<string, string> tokenizer)
		{
			base.culturize(tokenizer);
			_panel?.Culturize(tokenizer);
		}
}
} // end of namespace alnevan.galnelio.hub.definition.visual
