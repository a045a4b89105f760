/*
 * A named value set with a domain key that is itself a collection of Value items, but also keeps a
 * separate nested ValueCollection under "Values", cached in _values and rebuilt by
 * onPropertiesSet.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.valueset;

public class ValueSet : PropertiedCollection<Value>
{
	private ValueCollection? _values;

	public string? Name()
	{
		return Properties.String(Names.Name);
	}

	public ValueSet Name(string? name)
	{
		Properties.String(Names.Name, name);
		return this;
	}	
	
	public string? DomainKey()
	{
		return Properties.String(Names.DomainKey);
	}

	public ValueSet DomainKey(string? domainKey)
	{
		Properties.String(Names.DomainKey, domainKey);
		return this;
	}

	/// <summary>
	/// Null until a value is set or nested "Values" properties are loaded.
	/// </summary>
	public ValueCollection? Values()
	{
		return _values;
	}

	/// <summary>
	/// Replaces the whole nested list: it clears what is there and adds the value if non-null, so
	/// Values(null) leaves an empty list.
	/// </summary>
	public ValueSet Values(Value? value)
	{
		setValue(value);
		return this;
	}

	private void setValue(Value? value)
	{
		if (_values == null)
		{
			_values = new ValueCollection(Properties.New(Names.Values));	
		}
		else
		{
			_values.Clear();
		}

		if (value != null)
		{
			_values.Add(value);
		}
	}
	
	public ValueSet() : base(Names.ValueSet)
	{
	}

	public ValueSet(PropertyCollection properties) : base(properties)
	{
	}
	
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		// With no nested "Values" entry, _values keeps its previous value.
		if (Properties.Properties(Names.Values) is {} valuesProperties)
		{
			_values = new ValueCollection(valuesProperties);
		}
	}
	
	private static class Names
	{
		public const string ValueSet = "ValueSet";
		public const string Name = "Name";
		public const string DomainKey = "DomainKey";
		public const string Values = "Values";
	}
}
