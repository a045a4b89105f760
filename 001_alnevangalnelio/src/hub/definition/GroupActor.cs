
/*
 * Actor identified by a group name stored under "GroupName". New instances use the property name
 * "GroupActor", which ActorFactory maps back to this type, and the setter returns the base Actor
 * type for chaining.
 */
namespace alnevan.galnelio.hub.definition;

using property;
using System;
using System.ComponentModel;

[Bindable(true)]
public class GroupActor : Actor
{
    public GroupActor()
        : base(Names.GroupActor)
    { }

    public GroupActor(PropertyCollection properties)
        : base(properties)
    {
    }
    
    [Bindable(true)]
    public String GroupName()
    {
        return Properties.String(Names.GroupName);
    }

    public Actor GroupName(String groupName)
    {
        Properties.String(Names.GroupName, groupName);
        return this;
    }

    private static class Names
    {
        public const string GroupActor = "GroupActor";
        public const string Name = "Name";
        public const string GroupName = "GroupName";
    }
}
