/*
 * Pairs a variable definition with a list-valued dictionary entry, exposing the list through
 * ValueList.
 */
using alnevan.galnelio.hub.definition.variable;

namespace alnevan.galnelio.hub.condition;

public class ListVariableValue : VariableValue
{
	public ListValueDictionaryEntry ValueList { get; protected set; }

	public ListVariableValue(Variable definition, ListValueDictionaryEntry valueList): base(definition)
	{
		ValueList = valueList;
	}
}
