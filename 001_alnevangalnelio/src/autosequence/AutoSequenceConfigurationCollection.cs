/*
 * Property-backed list of AutoSequenceConfiguration items, each created by
 * createAutoSequenceConfiguration over its own property set, either under a new name or over
 * existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.autosequence
{
	public class AutoSequenceConfigurationCollection : PropertiedCollection<AutoSequenceConfiguration>
	{
		public AutoSequenceConfigurationCollection(string name) : base(name, createAutoSequenceConfiguration) { }
		public AutoSequenceConfigurationCollection(PropertyCollection properties) : base(properties, createAutoSequenceConfiguration) { }
		private static AutoSequenceConfiguration createAutoSequenceConfiguration(PropertyCollection properties)
		{
			return new AutoSequenceConfiguration(properties);
		}
	}
}
