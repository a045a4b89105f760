/*
 * Holds one key/value label override in a property set named "Label". Key and Value are read and
 * written by key in Properties, and each setter returns the label for chaining.
 */
#pragma warning disable 1591

using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.@package
{
    public class AppCulturePackageOverrideLabel : Propertied
    {
        internal static class Names
        {
            public const string Label = "Label";
        }

        public String Key() =>
            Properties.String("Key");
        public AppCulturePackageOverrideLabel Key(String key)
        {
            Properties.String("Key", key);
            return this;
        }

        public String Value() => 
            Properties.String("Value");
        public AppCulturePackageOverrideLabel Value(String value)
        {
            Properties.String("Value", value);
            return this;
        }

        public AppCulturePackageOverrideLabel() : base(AppCulturePackageOverrideLabel.Names.Label) { }
        public AppCulturePackageOverrideLabel(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Factory handed to the PropertiedCollection base by
        /// AppCulturePackageOverrideLabelCollection, so that collection can build a label from a
        /// property set.
        /// </summary>
        public static AppCulturePackageOverrideLabel Create(PropertyCollection properties)
        {
            return new AppCulturePackageOverrideLabel(properties);
        }
    }
}
