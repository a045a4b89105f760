/*
 * Wraps a property collection as a named part definition. The typed variant resolves its name by
 * falling back from the Name property to the Event property. It also adds a fluent setter that
 * writes Name and returns the same instance for chaining.
 */
using alnevan.galnelio.property;
using System;
using System.Dynamic;

namespace alnevan.galnelio.app.parts;
	
public class PartDefinition<T> : PartDefinition
{
    public PartDefinition(string name) : base(name)
    {
    }

    public PartDefinition(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// If Name is null or empty, Event is used; e.g. Name "" and Event "Click" gives "Click". If
    /// both are empty, base.Name() is returned again.
    /// </summary>
    public override string Name()
    {
        if (!String.IsNullOrEmpty(base.Name()))
        {
            return base.Name();
        }

        var eventName = Properties.String("Event");
        
        if (!String.IsNullOrEmpty(eventName))
        {
            return Properties.String("Event");
        }
        
        return base.Name();
    }

    public PartDefinition<T> Name(string name)
    {
        Properties.String("Name", name);
        
        return this;
    }
}

public class PartDefinition : Propertied, IPartDefinition 
{
    #region Construction

    public PartDefinition(string name) : base(name)
    {
    }

    public PartDefinition(PropertyCollection properties) : base(properties)
    {
    }
    #endregion
    
    public virtual string Name()
    {
        return Properties.String("Name");
    }
}
