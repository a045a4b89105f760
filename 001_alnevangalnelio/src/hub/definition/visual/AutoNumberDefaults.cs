/*
 * Holds auto-numbering defaults: entity and attribute names, the number type, seed and parent
 * settings, dependency paths, auto-number names and one optional condition. Plain values are read
 * and written directly as property entries, with chainable setters. The condition works
 * differently: it is wrapped in a ConditionCollection cached in _condition. Condition(...) creates
 * that wrapper lazily, and onPropertiesSet rebuilds it from the stored Condition sub-collection,
 * so a loaded instance and a freshly built one expose the condition the same way.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

[Bindable(false)]
public class AutoNumberDefaults : Propertied
{
    /// <summary>
    /// Wrapper over the Condition sub-collection. It stays null until a non-null condition is set
    /// or one is found when properties are loaded.
    /// </summary>
    private ConditionCollection? _condition;

    private static class Names
    {
        public const string AutoNumberDefaults = nameof(AutoNumberDefaults);
        public const string Condition = nameof(Condition);
        public const string EntityDef = nameof(EntityDef);
        public const string AttributeName = nameof(AttributeName);
        public const string AutoNumbers = nameof(AutoNumbers);
        public const string UseParentAsSeed = nameof(UseParentAsSeed);
        public const string DependencyPaths = nameof(DependencyPaths);
        public const string ParentAttributeName = nameof(ParentAttributeName);
        public const string Type = nameof(Type);
    }

    public string? EntityDef()
    {
        return Properties.String(Names.EntityDef);
    }

    public AutoNumberDefaults EntityDef(string? entityDef)
    {
        Properties.String(Names.EntityDef, entityDef);

        return this;
    }

    public bool UseParentAsSeed()
    {
        return Properties.BoolOrDefault(Names.UseParentAsSeed, defaultValue: false)!.Value;
    }

    public AutoNumberDefaults UseParentAsSeed(bool useParentAsSeed)
    {
        Properties.Bool(Names.UseParentAsSeed, useParentAsSeed);

        return this;
    }

    public string AttributeName()
    {
        return Properties.String(Names.AttributeName);
    }

    public AutoNumberDefaults AttributeName(string? name)
    {
        Properties.String(Names.AttributeName, name);

        return this;
    }

    public IEnumerable<string> AutoNumbers()
    {
        return Properties.Strings(Names.AutoNumbers, true);
    }

    public AutoNumberDefaults AutoNumbers(IEnumerable<string> autoNumbers)
    {
        Properties.Strings(Names.AutoNumbers, autoNumbers, true);

        return this;
    }

    public string? ParentAttributeName()
    {
        return Properties.String(Names.ParentAttributeName);
    }

    public AutoNumberDefaults ParentAttributeName(string? parentAttributeName)
    {
        Properties.String(Names.ParentAttributeName, parentAttributeName);

        return this;
    }

    public AutoNumberType Type()
    {
        return Properties.EnumOrDefault(Names.Type, AutoNumberType.Auto);
    }

    public AutoNumberDefaults Type(AutoNumberType type)
    {
        Properties.Enum(Names.Type, type);

        return this;
    }

    public IEnumerable<string> DependencyPaths()
    {
        return Properties.Strings(Names.DependencyPaths, true);
    }

    public AutoNumberDefaults DependencyPaths(IEnumerable<string> dependencyPaths)
    {
        Properties.Strings(Names.DependencyPaths, dependencyPaths, true);

        return this;
    }

    /// <summary>
    /// Returns the first condition in the collection, or null when no collection exists or the
    /// collection is empty.
    /// </summary>
    public Condition? Condition()
    {
        return _condition?.FirstOrDefault();
    }

    public AutoNumberDefaults Condition(Condition? condition)
    {
        // Empties any existing collection first, so at most one condition is held. Passing null
        // therefore leaves an empty collection, and Condition() then returns null.
        _condition?.Clear();

        if (condition != null)
        {
            // The wrapper and its sub-collection from Properties.New are made only on the first
            // non-null condition and are reused afterwards.
            _condition ??= new ConditionCollection(Properties.New(Names.Condition));

            _condition.Add(condition);
        }

        return this;
    }

    public AutoNumberDefaults() : base(Names.AutoNumberDefaults)
    {
    }

    public AutoNumberDefaults(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        // Picks up a stored condition after properties are assigned. Without this step,
        // Condition() would return null for a loaded definition.
        var conditionProperties = Properties.Properties(Names.Condition);

        if (conditionProperties != null)
        {
            _condition = new ConditionCollection(conditionProperties);
        }
    }
}
