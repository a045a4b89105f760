/*
 * A named collection of StampConfiguration items that is built empty or from properties, with each
 * child property collection turned into a StampConfiguration by the factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
	public class StampConfigurations : PropertiedCollection<StampConfiguration>
	{
		public StampConfigurations(string name) : base(name, createStampConfiguration) {}

		public StampConfigurations(PropertyCollection properties) : base(properties, createStampConfiguration) {}

		private static StampConfiguration createStampConfiguration(PropertyCollection properties)
		{
			return new StampConfiguration(properties);
		}
    }
}
