/*
 * Actor filter made of a path string and a single condition. The path is stored directly in the
 * properties. The condition is kept in a lazily created ConditionCollection backed by a nested
 * "Condition" property collection, and onPropertiesSet rebuilds that collection when properties
 * are loaded.
 */
namespace alnevan.galnelio.hub.definition;

using hub.condition;
using property;
using resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;

[Bindable(true)]
public class ActorFilter : Propertied
{
    private alnevan.galnelio.hub.condition.ConditionCollection _conditions;

    public ActorFilter()
        : base(Names.Filter)
    { }

    public ActorFilter(PropertyCollection propertyCollection)
        : base(propertyCollection)
    { }

    [Bindable(true)]
    public alnevan.galnelio.hub.condition.Condition Condition()
    {
        // Only the first stored condition is exposed; the result is null when no collection exists
        // or it is empty.
        return _conditions?.FirstOrDefault();
    }

    public ActorFilter Condition(alnevan.galnelio.hub.condition.Condition condition)
    {
        // Setting a condition replaces the old one: existing conditions are cleared first, so
        // passing null leaves an empty collection rather than removing it.
        _conditions?.Clear();

        if (condition != null)
        {
            if (_conditions == null)
            {
                // The backing collection and its nested properties are created only for the first
                // non-null condition.
                _conditions = new alnevan.galnelio.hub.condition.ConditionCollection(Properties.New(Names.Condition));
            }

            _conditions.Add(condition);
        }

        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string Path()
    {
        return Properties.String(Names.Path);
    }

    public ActorFilter Path(string path)
    {
        Properties.String(Names.Path, path);
        return this;
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        
        PropertyCollection conditionProps = Properties.Properties(Names.Condition);
        if (conditionProps != null)
        {
            _conditions = new alnevan.galnelio.hub.condition.ConditionCollection(conditionProps);
        }
    }

    private static class Names
    {
        public const string Filter = "Filter";
        public const string Condition = "Condition";
        public const string Path = "Path";
    }
}
