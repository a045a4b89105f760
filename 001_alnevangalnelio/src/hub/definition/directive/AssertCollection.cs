/*
 * An ordered collection of Assert items; the createAssert factory passed to the base turns each
 * stored child property collection into an Assert.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    public class AssertCollection: PropertiedCollection<Assert>
    {
        public AssertCollection(string name) : base(name, createAssert)
        {
        }

        public AssertCollection(PropertyCollection properties) : base(properties, createAssert)
        {
        }

        private static Assert createAssert(PropertyCollection properties)
        {
            return new Assert(properties);
        }
    }
}
