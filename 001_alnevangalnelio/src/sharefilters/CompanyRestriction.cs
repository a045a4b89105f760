/*
 * A restriction type identified by the property name Company. RestrictionCollection switches on
 * the same Names.Company constant to rebuild a CompanyRestriction from stored properties.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

using Names = alnevan.galnelio.sharefilters.CompanyRestriction.Names;

namespace alnevan.galnelio.sharefilters
{
    public class CompanyRestriction : Restriction
    {
        public CompanyRestriction() : base(Names.Company)
        {
        }

        public CompanyRestriction(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Company = "Company";
        }
    }
}
