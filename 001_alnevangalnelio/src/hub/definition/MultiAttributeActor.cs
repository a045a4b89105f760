/*
 * Actor that holds an ordered list of attribute entries in a nested "Attributes" property
 * collection. The collection is created when the first attribute is added and is rebuilt by
 * onPropertiesSet when properties are loaded. Until then a shared empty ordered set stands in for
 * it.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.actors;

namespace alnevan.galnelio.hub.definition;

using property;
using System;
using System.ComponentModel;

[Bindable(true)]
public class MultiAttributeActor : Actor
{
    private MultiAttributeActorAttributeCollection _attributes;
    
    [Bindable(true)]
    public IOrdered<alnevan.galnelio.hub.definition.actors.MultiAttributeActorAttribute> Attributes()
    {
        // Callers always get a non-null sequence, so they can iterate without a null check.
        return _attributes ?? OrderedHelper<alnevan.galnelio.hub.definition.actors.MultiAttributeActorAttribute>.Empty;
    }

    public MultiAttributeActor Attribute(alnevan.galnelio.hub.definition.actors.MultiAttributeActorAttribute attributes)
    {
        if (_attributes == null)
        {
            // The nested collection is created under the same "Attributes" name that
            // onPropertiesSet reads back.
            _attributes = new MultiAttributeActorAttributeCollection(Properties.New("Attributes"));
        }

        _attributes.Add(attributes);
        return this;
    }

    public MultiAttributeActor RemoveAttribute(alnevan.galnelio.hub.definition.actors.MultiAttributeActorAttribute attribute)
    {
        // Removing an attribute before any has been added or loaded does nothing.
        _attributes?.Remove(attribute);
        return this;
    }
    
    public MultiAttributeActor()
        : base(Names.MultiAttributeActor)
    {}

    public MultiAttributeActor(PropertyCollection properties)
        : base(properties)
    {}
    
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        
        PropertyCollection attributeProps = Properties.Properties("Attributes");
        if (attributeProps != null)
        {
            _attributes = new MultiAttributeActorAttributeCollection(attributeProps);
        }
    }

    private static class Names
    {
        public const string MultiAttributeActor = "MultiAttributeActor";
    }
}
