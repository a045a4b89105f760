/*
 * Entity resolve named Linked that adds nothing to EntityResolve; passing itself as the type
 * parameter makes the inherited setters return LinkedResolve.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    [Bindable(true)]
    public class LinkedResolve : EntityResolve<LinkedResolve>
    {
        public LinkedResolve() : base(Names.Linked)
        {
        }

        public LinkedResolve(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string Linked = "Linked";
        }
    }
}
