/*
 * Specializes PropertiedCollection for AccessLevelValue items. It passes the base a factory that
 * wraps each stored PropertyCollection in an AccessLevelValue, and it can be built empty under a
 * name or over existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.accessLevel
{
    public class AccessLevelCollection : PropertiedCollection<AccessLevelValue>
    {
        public AccessLevelCollection(string name)
            : base(name, createAccessLevelValue)
        {
        }

        public AccessLevelCollection(PropertyCollection properties)
            : base(properties, createAccessLevelValue)
        {
        }

        private static AccessLevelValue createAccessLevelValue(PropertyCollection properties)
        {
            return new AccessLevelValue(properties);
        }
    }
}
