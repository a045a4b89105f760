/*
 * Stores actor roles under the property name "AttributeRoles", wrapping each stored entry as an
 * ActorRole.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.approval
{
    public class AttributeRoleCollection : PropertiedCollection<ActorRole>
    {
        private static class Names
        {

            public const string AttributeRoles = "AttributeRoles";

        }

        public AttributeRoleCollection(string name) : base(Names.AttributeRoles, createAttributeRole)
        {
        }

        public AttributeRoleCollection(PropertyCollection properties) : base(properties, createAttributeRole)
        {
        }

        /// <summary>
        /// Factory used by both constructors; it wraps a stored element without any checks.
        /// </summary>
        private static ActorRole createAttributeRole(PropertyCollection properties) => new ActorRole(properties);
    }
}
