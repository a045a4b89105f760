/*
 * Entity reference held by DataVariable: a source, a variable name and an entity definition, all
 * stored in Properties under the keys in Names and set through chained setters.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class DataVariableEntity : Propertied
{
	/// <summary>
	/// Source falls back to DataVariableEntitySource.Default when none is stored.
	/// </summary>
	[Bindable(true)]
	public DataVariableEntitySource Source() => Properties.EnumOrDefault(Names.Source, DataVariableEntitySource.Default);

	public DataVariableEntity Source(DataVariableEntitySource source)
	{
		Properties.Enum(Names.Source, source);
		return this;
	}

	[Bindable(true)]
	public string? Variable() => Properties.String(Names.Variable);

	public DataVariableEntity Variable(string? variable)
	{
		Properties.String(Names.Variable, variable);
		return this;
	}

	[Bindable(true)]
	[EntityDefEditor(true, true)]
	public string? EntityDef() => Properties.String(Names.EntityDef);

	public DataVariableEntity EntityDef(string? entityDef)
	{
		Properties.String(Names.EntityDef, entityDef);
		return this;
	}

	/// <summary>
	/// A new entity is created under the name "Entity", the same key DataVariable uses for its
	/// child.
	/// </summary>
	public DataVariableEntity()
		: base(Names.Entity)
	{
	}

	public DataVariableEntity(PropertyCollection properties)
		: base(properties)
	{
	}

	private static class Names
	{
		public const string Entity = "Entity";
		public const string Source = "Source";
		public const string EntityDef = "EntityDef";
		public const string Variable = "Variable";
	}
}
