/*
 * Collection of Conversion objects over a property collection, either new under a given name or
 * wrapping existing properties; each item is built by createConversion.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public class ConversionCollection : PropertiedCollection<Conversion>
	{
		public ConversionCollection(string name)
			: base(name, createConversion)
		{
		}

		public ConversionCollection(PropertyCollection properties)
			: base(properties, createConversion)
		{
		}

		static Conversion createConversion(PropertyCollection properties)
		{
			return new Conversion(properties);
		}
	}
}
