/*
 * Base for actor definitions whose data lives in a property collection. The name is read and
 * written straight through Properties. The optional filter is cached in a field and also stored as
 * a nested "Filter" property collection. onPropertiesSet rebuilds the cached filter when
 * properties are loaded, so the field matches the stored data.
 */
namespace alnevan.galnelio.hub.definition;

using alnevan.galnelio.property;
using System;
using System.ComponentModel;

public abstract class Actor : Propertied
{
    private ActorFilter _filter;

    public Actor(String name)
        : base(name)
    { }

    public Actor(PropertyCollection properties)
        : base(properties)
    {}
    
    [Bindable(true)]
    public ActorFilter Filter()
    {
        return _filter;
    }

    public Actor Filter(ActorFilter filter)
    {
        this._filter = filter;
        Properties.Properties(Names.Filter, filter?.Properties);

        return this;
    }

    [Bindable(true)]
    public String Name()
    {
        return Properties.String(Names.Name);
    }

    public Actor Name(String name)
    {
        Properties.String(Names.Name, name);
        return this;
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        PropertyCollection filterProps = base.Properties.Properties(Names.Filter);
        if (filterProps != null)
        {
            // The filter is rebuilt only when stored filter properties exist; otherwise the field
            // keeps its current value.
            this._filter = new ActorFilter(filterProps);
        }
    }

    private static class Names
    {
        public const string Name = "Name";
        public const string Filter = "Filter";
    }
}
