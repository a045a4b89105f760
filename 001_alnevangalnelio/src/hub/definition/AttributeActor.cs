
/*
 * Actor identified by an attribute name stored under "AttributeName". New instances take the
 * property name "AttributeActor", which ActorFactory maps back to this type. The setter returns
 * the base Actor type, so chained calls after it see only Actor members.
 */
namespace alnevan.galnelio.hub.definition;

using property;
using resourcebuilder.attribute;
using System;
using System.ComponentModel;

[Bindable(true)]
public class AttributeActor : Actor
{
    public AttributeActor()
        : base(Names.AttributeActor)
    { }

    public AttributeActor(PropertyCollection properties)
        : base(properties)
    {
    }
    
    [Bindable(true)]
    [PathEditor]
    public String AttributeName()
    {
        return Properties.String(Names.AttributeName);
    }

    public Actor AttributeName(String attributeName)
    {
        Properties.String(Names.AttributeName, attributeName);
        return this;
    }

    private static class Names
    {
        public const string AttributeActor = "AttributeActor";
        public const string Name = "Name";
        public const string AttributeName = "AttributeName";
    }
}
