/*
 * Base type for recipients. It keeps an optional RecipientOrigin both as a nested From collection
 * and as a cached field. The From setter updates both, and onPropertiesSet rebuilds the cache from
 * a stored From node.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class Recipient : Propertied
	{
		public static class Names
		{
			public const string From = "From";
		}

		private RecipientOrigin _from;

		[Bindable(true)]
		public RecipientOrigin From()
		{
			return _from;
		}

		public Recipient From(RecipientOrigin origin)
		{
			_from = origin;
			Properties.Properties(Names.From, origin?.Properties);
			return this;
		}

		public Recipient(string name) : base(name)
		{
		}

		public Recipient(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection properties = Properties.Properties(Names.From);
			if (properties != null) {
				_from = new RecipientOrigin(properties);
			}
		}
	}
}
