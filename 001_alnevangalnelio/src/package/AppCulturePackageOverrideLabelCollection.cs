/*
 * Holds a typed collection of label overrides. Both constructors pass
 * AppCulturePackageOverrideLabel.Create to the PropertiedCollection base as the factory that turns
 * a property set into a label.
 */
#pragma warning disable 1591

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.@package
{
    public class AppCulturePackageOverrideLabelCollection : PropertiedCollection<AppCulturePackageOverrideLabel>
    {
        public AppCulturePackageOverrideLabelCollection(string name) : base(name, AppCulturePackageOverrideLabel.Create) { }
        public AppCulturePackageOverrideLabelCollection(PropertyCollection properties) : base(properties, AppCulturePackageOverrideLabel.Create) { }
    }
}
