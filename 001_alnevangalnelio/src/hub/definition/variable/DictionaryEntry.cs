/*
 * Abstract base for dictionary entries that carry a Key string; CreateItem turns a stored property
 * collection into the matching entry subtype.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

public abstract class DictionaryEntry : Propertied
{
	[Bindable(true)]
	public string? Key() => Properties.String(Names.Key);

	public DictionaryEntry Key(string? key)
	{
		Properties.String(Names.Key, key);
		return this;
	}

	public DictionaryEntry(string name)
		: base(name)
	{
	}

	public DictionaryEntry(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Chooses by PropertyName: "Item" gives a DictionaryItem, the name in
	/// DictionaryItems.Names.Items gives DictionaryItems, and any other name gives null.
	/// </summary>
	public static DictionaryEntry? CreateItem(PropertyCollection properties)
	{
		switch (properties.PropertyName)
		{
			case DictionaryItem.Names.Item: return new DictionaryItem(properties);
			case DictionaryItems.Names.Items: return new DictionaryItems(properties);
			default: return null;
		}
	}

	private static class Names
	{
		public const string Key = "Key";
	}
}
