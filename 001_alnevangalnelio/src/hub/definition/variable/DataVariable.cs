/*
 * Data variable that holds an optional DataVariableEntity and always reports a string value.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class DataVariable : Variable<DataVariable>
{
	[Bindable(true)]
	public DataVariableEntity? Entity() => _entity;

	/// <summary>
	/// Keeps the cached wrapper and the stored Entity child in step, so Entity() returns what was
	/// last set.
	/// </summary>
	public DataVariable Entity(DataVariableEntity? entity)
	{
		_entity = entity;
		Properties.Properties(Names.Entity, entity?.Properties);
		return this;
	}

	public DataVariable()
		: base(Names.Data)
	{
	}

	public DataVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	public override bool IsStringValue()
	{
		return true;
	}

	/// <summary>
	/// When a loaded definition has an Entity child, rebuilds the wrapper from it; otherwise the
	/// field keeps its value.
	/// </summary>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		
		var entity = Properties.Properties(Names.Entity);
		if (entity != null)
		{
			_entity = new DataVariableEntity(entity);
		}
	}

	private DataVariableEntity? _entity;

	private static class Names
	{
		public const string Entity = "Entity";
		public const string Data = "Data";
	}
}
