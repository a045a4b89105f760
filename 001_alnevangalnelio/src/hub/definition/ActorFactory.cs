/*
 * Rebuilds a concrete actor from a property collection, choosing the subclass by the collection's
 * property name.
 */
using alnevan.galnelio.hub.definition.actors;

namespace alnevan.galnelio.hub.definition;

using alnevan.galnelio.property;

public static class ActorFactory
{
    public static Actor Create(PropertyCollection properties)
    {
        string propertyName = properties.PropertyName;
        // The string switch matches exactly and is case-sensitive, so "roleactor" does not select
        // RoleActor.
        switch (propertyName)
        {
            case Names.AttributeActor:
                return new AttributeActor(properties);
            case Names.GroupActor:
                return new GroupActor(properties);
            case Names.RoleActor:
                return new RoleActor(properties);
            case Names.MultiAttributeActor:
                return new MultiAttributeActor(properties);
        }

        // Any unmatched name falls through to here, so callers of Create must handle a null actor.
        return null;
    }
    
    public static class Names
    {
        public const string AttributeActor = "AttributeActor";
        public const string GroupActor = "GroupActor";
        public const string MultiAttributeActor = "MultiAttributeActor";
        public const string RoleActor = "RoleActor";
        public const string ProjectDirectoryTeamRoleActor = "ProjectDirectoryTeamRoleActor";
    }
}
