/*
 * Count variable holding one string setting, Entities, marked for an expression editor; when
 * created empty it takes the name held by Names.Sum, which is "Count".
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class CountVariable : Variable<CountVariable>
{
	[Bindable(true)]
	[ExpressionEditor]
	public string? Entities() => Properties.String(Names.Entities);

	public CountVariable Entities(string? entities)
	{
		Properties.String(Names.Entities, entities);
		return this;
	}

	public CountVariable()
		: base(Names.Sum)
	{
	}

	public CountVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Hides any inherited Names, so Sum and Entities inside this class resolve to these keys.
	/// </summary>
	private new static class Names
	{
		public const string Sum = "Count";
		public const string Entities = "Entities";
	}
}
