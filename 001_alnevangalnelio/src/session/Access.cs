/*
 * Wraps a property collection for access data: the parameterless constructor starts one under the
 * type name "Access", and the other adopts an existing collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.session
{
    public class Access : Propertied
    {
        public Access() : base("Access")
        {
        }

        public Access(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string AdminDomains = "AdminDomains";
            public const string Access = "Access";
        }
    }
}
