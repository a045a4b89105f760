/*
 * Collection of OnDirective items that also stores its own ExtensionMode string. Unlike the other
 * collections here, neither constructor passes an element factory to the base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class OnDirectiveCollection : PropertiedCollection<OnDirective>
	{
		private new static class Names
		{
			public const string OnDirectives = "OnDirectives";
			public const string ExtensionMode = "ExtensionMode";
		}

		public string ExtensionMode()
		{
			return this.Properties.String(Names.ExtensionMode);
		}

		public OnDirectiveCollection ExtensionMode(string extensionMode)
		{
			this.Properties.String(Names.ExtensionMode, extensionMode);
			return this;
		}

		public OnDirectiveCollection() : base(Names.OnDirectives)
		{
		}

		public OnDirectiveCollection(PropertyCollection properties) : base(properties)
		{
		}
	}
}
