/*
 * Configuration variable that keeps its settings in a property collection: a configuration type,
 * an entity definition, a path, an ordered list of explicits and a single where condition. Scalar
 * settings go straight through Properties. Explicits and the condition live in child collections,
 * with a cached wrapper field for each. Each wrapper is created on first use, or rebuilt in
 * onPropertiesSet from stored children when a saved definition is loaded. Setters return this so
 * calls can be chained.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;
using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;

public class ConfigurationVariable : Variable<ConfigurationVariable>
{
	public ConfigurationVariable()
		: base(Names.Configuration)
	{
	}

	public ConfigurationVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Qualified through the namespace because the method ConfigurationType hides the enum name
	/// here; an absent value reads as ConfigurationType.Default.
	/// </summary>
	public ConfigurationType ConfigurationType() =>
		Properties.EnumOrDefault("ConfigurationType", variable.ConfigurationType.Default);

	public ConfigurationVariable ConfigurationType(ConfigurationType configurationType)
	{
		Properties.Enum("ConfigurationType", configurationType);
		return this;
	}

	public string? EntityDef() =>
		Properties.String("EntityDef");

	public ConfigurationVariable EntityDef(string? entityDef)
	{
		Properties.String("EntityDef", entityDef);
		return this;
	}

	public string? Path() => Properties.String("Path");

	public ConfigurationVariable Path(string? path)
	{
		Properties.String("Path", path);
		return this;
	}

	/// <summary>
	/// Returns a shared empty ordered list until an explicit has been added or loaded.
	/// </summary>
	public IOrdered<Explicit> Explicits() => _explicits ?? OrderedHelper<Explicit>.Empty;

	public ConfigurationVariable DataExplicits(params string[] paths) => DataExplicits(paths.AsEnumerable<string>());

	/// <summary>
	/// Null or empty paths are skipped, so the paths "A", "" and "B" add two DataExplicits.
	/// </summary>
	public ConfigurationVariable DataExplicits(IEnumerable<string> paths)
	{
		foreach (var path in paths)
		{
			if (!string.IsNullOrEmpty(path))
			{
				var explicitVariable = new DataExplicit(path);
				addExplicit(explicitVariable);
			}
		}

		return this;
	}

	public ConfigurationVariable FunctionExplicit(string name, string path)
	{
		var explicitVariable = new FunctionExplicit(name, path);
		addExplicit(explicitVariable);
		return this;
	}

	public ConfigurationVariable Explicit(Explicit @explicit)
	{
		addExplicit(@explicit);
		return this;
	}

	private void addExplicit(Explicit explicitVariable)
	{
		createExplicits();
		_explicits!.Add(explicitVariable);
	}

	/// <summary>
	/// Creates the child collection only once, so later adds append to the same stored list.
	/// </summary>
	protected void createExplicits()
	{
		if (_explicits == null)
		{
			_explicits = new ExplicitCollection(Properties.New("Explicits"));
		}
	}

	/// <summary>
	/// Returns only the first condition in the where collection, or null when none was ever set.
	/// </summary>
	[Bindable(true)]
	public Condition? Where()
	{
		var whereCollection = _where;
		return whereCollection == null ? null : whereCollection.FirstOrDefault();
	}

	public ConfigurationVariable Where(Condition? where)
	{
		setWhere(where);
		return this;
	}

	/// <summary>
	/// Keeps at most one condition: an existing collection is cleared before adding, and passing
	/// null leaves the collection empty rather than removing it.
	/// </summary>
	private void setWhere(Condition? where)
	{
		if (_where == null)
		{
			_where = new ConditionCollection(Properties.New("Where"));
		}
		else
		{
			_where.Clear();
		}

		if (where != null)
		{
			_where.Add(where);
		}
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		
		var explicits = Properties.Properties("Explicits");
		if (explicits != null)
		{
			_explicits = new ExplicitCollection(explicits);
		}

		var where = Properties.Properties("Where");
		if (where != null)
		{
			_where = new ConditionCollection(where);
		}
	}

	private ExplicitCollection? _explicits;
	private ConditionCollection? _where;

	public static class Names
	{
		public const string Configuration = "Configuration";
	}
}
