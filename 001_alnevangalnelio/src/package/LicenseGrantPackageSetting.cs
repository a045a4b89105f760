/*
 * A package setting named "LicenseGrant" that holds two string values, Grant and From, each kept
 * under the same-named key in the inherited property set. Setters return the instance so calls can
 * chain. The second constructor wraps a property set that may already hold these values.
 */
#pragma warning disable 1591

using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.@package
{
    public class LicenseGrantPackageSetting : PackageSetting
    {
        // [kdkbuilder]_'LicenseGrant': {'desc': 'Package setting.'}
        internal static class Names
        {
            public const string LicenseGrant = "LicenseGrant";
        }

        public String Grant() => Properties.String("Grant");
        public LicenseGrantPackageSetting Grant(String grant)
        {
            Properties.String("Grant", grant);
            return this;
        }

        public String From() => Properties.String("From");
        public LicenseGrantPackageSetting From(String from)
        {
            Properties.String("From", from);
            return this;
        }

        public LicenseGrantPackageSetting() : base(LicenseGrantPackageSetting.Names.LicenseGrant) { }

        public LicenseGrantPackageSetting(alnevan.galnelio.property.PropertyCollection properties) : base(properties) { }
    }
}
