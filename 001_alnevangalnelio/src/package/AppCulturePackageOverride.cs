/*
 * Holds a package override made of an app name, a culture code and an ordered list of label
 * key/value overrides, all kept in the Properties collection inherited from PackageOverride.
 * Scalar values are read and written by key, and each setter returns the instance so calls can be
 * chained. The label list is a nested "Labels" property set that the first Label call creates.
 * onPropertiesSet rebuilds the list from an existing "Labels" set when properties are loaded from
 * elsewhere.
 */
#pragma warning disable 1591

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.@package
{
    public class AppCulturePackageOverride : alnevan.galnelio.@package.PackageOverride
    {
        internal static class Names
        {
            public const string AppCulture = "AppCulture";
            public const string Labels = "Labels";
            public const string Name = "Name";
        }

        private AppCulturePackageOverrideLabelCollection _labels;

        /// <summary>
        /// Returns a shared empty ordered list while no label has been added or loaded, so callers
        /// get a list instead of null.
        /// </summary>
        public IOrdered<AppCulturePackageOverrideLabel> Labels() =>
            (_labels ?? OrderedHelper<AppCulturePackageOverrideLabel>.Empty);
        public AppCulturePackageOverride Label(AppCulturePackageOverrideLabel label)
        {
            if (_labels == null)
            {
                _labels = new AppCulturePackageOverrideLabelCollection(Properties.New(Names.Labels));
            }
           _labels.Add(label);
            return this;
        }

        public String AppName() =>
            Properties.String("AppName");
        public AppCulturePackageOverride AppName(String appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        public String Code() =>
            Properties.String("Code");
        public AppCulturePackageOverride Code(String code)
        {
            Properties.String("Code", code);
            return this;
        }

        public AppCulturePackageOverride() : base(AppCulturePackageOverride.Names.AppCulture) { }
        public AppCulturePackageOverride(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var properties = Properties.Properties(Names.Labels);
            if (properties != null)
            {
                _labels = new AppCulturePackageOverrideLabelCollection(properties);
            }
        }
    }
}
