/*
 * Holds a filter's restrictions and rebuilds each stored entry by its property name. Only Company
 * maps to a type; for any other name, createRestriction returns null.
 */
using alnevan.galnelio.property;
using Names = alnevan.galnelio.sharefilters.CompanyRestriction.Names;

namespace alnevan.galnelio.sharefilters
{
    public class RestrictionCollection : PropertiedCollection<Restriction>
    {
        public RestrictionCollection(string name) : base(name, createRestriction) { }

        public RestrictionCollection(PropertyCollection properties) : base(properties, createRestriction) { }

        private static Restriction createRestriction(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                // Names is aliased to CompanyRestriction.Names, the constant that
                // CompanyRestriction's constructor uses.
                case Names.Company:
                    return new CompanyRestriction(properties);
                default:
                    return null;
            }
        }
    }
}
