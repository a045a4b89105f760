/*
 * Defines the Reference resolve type. Its default constructor names it "Reference", the same
 * constant Resolve.Create matches to build it from stored properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    [Bindable(true)]
    public class ReferenceResolve : Resolve
    {
        public ReferenceResolve() : base(Names.Reference)
        {            
        }
        public ReferenceResolve(PropertyCollection properties) : base(properties)
        {            
        }

        internal static class Names
        {
            public const string Reference = "Reference";
        }
    }
}
