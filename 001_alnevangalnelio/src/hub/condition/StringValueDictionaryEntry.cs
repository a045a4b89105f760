/*
 * Value dictionary entry holding a single string, which GetStringValue returns as is.
 */
namespace alnevan.galnelio.hub.condition;

public class StringValueDictionaryEntry : ValueDictionaryEntry
{
	public string Value { get; protected set; }

	public StringValueDictionaryEntry(string value)
	{
		Value = value;
	}

	public override string GetStringValue()
	{
		return Value;
	}
}
