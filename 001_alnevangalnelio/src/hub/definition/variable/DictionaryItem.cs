/*
 * Dictionary entry with a Value string beside the inherited Key; its default name "Item" is what
 * CreateItem matches to rebuild it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class DictionaryItem : DictionaryEntry
{
	[Bindable(true)]
	public string? Value() => Properties.String(Names.Value);

	public DictionaryItem Value(string? value)
	{
		Properties.String(Names.Value, value);
		return this;
	}

	public DictionaryItem()
		: base(Names.Item)
	{
	}

	public DictionaryItem(string name)
		: base(name)
	{
	}

	public DictionaryItem(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Public so DictionaryEntry.CreateItem can match on Item.
	/// </summary>
	public new static class Names
	{
	 public const string Item = "Item";
	 public const string Value = "Value";
	}
}
