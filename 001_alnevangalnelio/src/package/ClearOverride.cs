/*
 * A package override with no data of its own, created either under the type name "Clear" or from
 * an existing property set.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.@package
{
    public class ClearOverride : PackageOverride
    {
        internal static class Names
        {
            public const string Clear = "Clear";
        }

        public ClearOverride() : base(ClearOverride.Names.Clear) { }
        public ClearOverride(PropertyCollection properties) : base(properties) { }
    }
}
