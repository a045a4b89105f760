/*
 * Actor identified by a role name and a partition scope, kept in its property collection under
 * "RoleName" and "PartitionScope". New instances use the property name "RoleActor", which
 * ActorFactory maps back to this type. Both setters return the base Actor type.
 */
using alnevan.galnelio.hub.definition.actors;

namespace alnevan.galnelio.hub.definition;

using property;
using System;
using System.ComponentModel;

[Bindable(true)]
public class RoleActor : Actor
{
    public RoleActor()
        : base(Names.RoleActor)
    { }

    public RoleActor(PropertyCollection properties)
        : base(properties)
    {
    }

    [Bindable(true)]
    public String RoleName()
    {
        return Properties.String(Names.RoleName);
    }

    public Actor RoleName(String roleName)
    {
        Properties.String(Names.RoleName, roleName);
        return this;
    }

    public ActorPartitionScope PartitionScope()
    {
        // When no scope has been stored, ActorPartitionScope.Default is returned.
        return Properties.EnumOrDefault<ActorPartitionScope>(Names.PartitionScope, ActorPartitionScope.Default);
    }

    public Actor PartitionScope(ActorPartitionScope partitionScope)
    {
        Properties.Enum<ActorPartitionScope>(Names.PartitionScope, partitionScope);
        return this;
    }

    private static class Names
    {
        public const string RoleActor = "RoleActor";
        public const string Name = "Name";
        public const string RoleName = "RoleName";
        public const string PartitionScope = "PartitionScope";
    }
}
