/*
 * Wraps a property collection and keeps a cached DynamicStamp in step with its "DynamicStamp"
 * child collection. The stamp is loaded when the object is built from properties and written back
 * whenever it is set.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{

	public class StampConfiguration : Propertied
	{
		private DynamicStamp _dynamicStamp;

		public StampConfiguration() : base("StampConfiguration")
		{
		}

		public StampConfiguration(PropertyCollection properties) : base(properties)
		{
		    // If there is no child collection, _dynamicStamp stays null, and DynamicStamp()
		    // returns null.
		    PropertyCollection dynamicStampProperties = Properties.Properties(Names.DynamicStamp);
            if (dynamicStampProperties != null)
            {
                _dynamicStamp = new DynamicStamp(dynamicStampProperties);
            }
		}

		public DynamicStamp DynamicStamp()
		{
			return _dynamicStamp;
		}

		public StampConfiguration DynamicStamp(DynamicStamp dynamicStamp)
		{
			_dynamicStamp = dynamicStamp;
			// This stores the stamp's properties, or null when clearing, so the cached object and
			// the stored properties agree. It returns this so calls can be chained.
			Properties.Properties(Names.DynamicStamp, dynamicStamp != null ? dynamicStamp.Properties : null);
			return this;
		}

		protected static class Names {
			public const string StampConfiguration = "StampConfiguration";
			public const string DynamicStamp = "DynamicStamp";
		}
	}
}
