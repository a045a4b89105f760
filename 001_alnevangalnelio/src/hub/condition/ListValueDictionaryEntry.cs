/*
 * Wraps a list of ValueListEntry items as a value dictionary entry, built from an existing list or
 * a JSON array, and turns the list back into JSON through the inherited helpers.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.condition;

public class ListValueDictionaryEntry : ValueDictionaryEntry
{
	private List<ValueListEntry> _list;

	public override string GetStringValue()
	{
		return _list.ToString();
	}

	public ListValueDictionaryEntry(List<ValueListEntry> list)
	{
		_list = list;
	}

	public ListValueDictionaryEntry(JArray jArray)
	{
		_list = toList(jArray);
	}

	public List<ValueListEntry> GetList()
	{
		return _list;
	}

	public JContainer ToJObject()
	{
		return toJObject(_list);
	}
}
