/*
 * Adds an extension-mode setting to a property-backed collection, storing it in Properties under
 * the key "ExtensionMode". Reading supplies ExtensionMode.Default as the fallback. Writing returns
 * the same collection so that calls can be chained.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app
{
    public class ExtendableCollection<T> : PropertiedCollection<T> where T : IPropertied
    {
        public ExtensionMode ExtensionMode()
        {
            // The enum type is written with its full namespace because this method has the same
            // name as the type.
            return this.Properties.EnumOrDefault("ExtensionMode", alnevan.galnelio.appresource.ExtensionMode.Default);
        }
        public ExtendableCollection<T> ExtensionMode(ExtensionMode mode)
        {
            this.Properties.Enum("ExtensionMode", mode);
            return this;
        }


        public ExtendableCollection(string collectionName) : this(collectionName, null) { }

        public ExtendableCollection(string collectionName, Func<PropertyCollection, T> create) : base(collectionName, create) { }

        public ExtendableCollection(PropertyCollection properties) : this(properties, null) { }
        public ExtendableCollection(PropertyCollection properties, Func<PropertyCollection, T> create) : base(properties, create) { }
    }
}
