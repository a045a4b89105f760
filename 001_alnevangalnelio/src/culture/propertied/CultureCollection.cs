/*
 * Collection of Culture objects. Both constructors give the base Culture.Create, which builds each
 * entry from its stored property collection.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.culture.propertied
{
	public class CultureCollection : PropertiedCollection<Culture>
	{
		#region Constructors

		public CultureCollection(string name)
			: base(name, Culture.Create)
		{
		}

		public CultureCollection(PropertyCollection properties)
			: base(properties, Culture.Create)
		{
		}

		#endregion
	}
}
