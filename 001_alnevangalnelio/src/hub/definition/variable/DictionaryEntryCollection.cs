/*
 * Collection of dictionary entries that uses DictionaryEntry.CreateItem to build each stored
 * child.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

public class DictionaryEntryCollection : PropertiedCollection<DictionaryEntry>
{
	public DictionaryEntryCollection(PropertyCollection properties)
		: base(properties, DictionaryEntry.CreateItem)
	{
	}
}
