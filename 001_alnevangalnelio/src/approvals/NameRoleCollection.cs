/*
 * Keeps a typed list of NameRole entries over a property collection, either wrapping an existing
 * one or starting a new list named NameRoles. Each entry is wrapped through createNameRole.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.approvals {
    public class NameRoleCollection : PropertiedCollection<NameRole> {

        public NameRoleCollection(string name)
            : base(Names.NameRoles, createNameRole) { }


        public NameRoleCollection(PropertyCollection properties)
            : base(properties, createNameRole) { }


        static NameRole createNameRole(PropertyCollection properties)
        {
            return new NameRole(properties);
        }


        private static class Names
        {
            public const string NameRoles = "NameRoles";
        }
    }
}
