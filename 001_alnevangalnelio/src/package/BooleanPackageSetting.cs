/*
 * A package setting with no members of its own beyond the type name "Boolean", which the
 * parameterless constructor passes to PackageSetting. The other constructor wraps an existing
 * property set.
 */
#pragma warning disable 1591

using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.@package
{
    public class BooleanPackageSetting : PackageSetting
    {
        // [kdkbuilder]_'Boolean': {'desc': 'Package setting.'}
        public static class Names
        {
            public const string Boolean = "Boolean";
        }

        public BooleanPackageSetting() : base(BooleanPackageSetting.Names.Boolean) { }

        public BooleanPackageSetting(alnevan.galnelio.property.PropertyCollection properties) : base(properties) { }
    }
}
