/*
 * Keeps a typed list of GroupRole entries over a property collection, either wrapping an existing
 * one or starting a new list named GroupRoles. Each entry is wrapped through createGroupRole.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals {
    public class GroupRoleCollection : PropertiedCollection<GroupRole> {
        
        public GroupRoleCollection(string group)
          : base(Names.GroupRoles, createGroupRole) { }


        public GroupRoleCollection(PropertyCollection properties)
            : base(properties, createGroupRole) { }


        static GroupRole createGroupRole(PropertyCollection properties)
        {
            return new GroupRole(properties);
        }

        
        private static class Names
        {
            public const string GroupRoles = "GroupRoles";
        }
    }
}
