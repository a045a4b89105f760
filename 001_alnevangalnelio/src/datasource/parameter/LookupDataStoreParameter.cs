/*
 * A data store parameter whose value comes from a lookup list. It keeps its settings in the base
 * property collection under "LookupList", "DefaultValue" and "AllowMultiple". Each setting has a
 * getter and a same-named setter that returns the instance, so calls can be chained.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class LookupDataStoreParameter : DataStoreParameter
    {
        /// <summary>
        /// Passes the parameter's type name to the base class.
        /// </summary>
        public LookupDataStoreParameter() : base("LookupDataStoreParameter")
        {
        }

        /// <summary>
        /// Wraps an existing property collection, so the values come from the stored properties.
        /// </summary>
        public LookupDataStoreParameter(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        [LookupListEditor]
        public string LookupList()
        {
            return Properties.String("LookupList");
        }

        public LookupDataStoreParameter LookupList(string lookupList)
        {
            Properties.String("LookupList", lookupList);
            return this;
        }

        /// <summary>
        /// The default value's editor is given the name of the LookupList setting.
        /// </summary>
        [Bindable(true)]
        [LookupListValueEditor("LookupList")]
        public string DefaultValue()
        {
            return Properties.String("DefaultValue");
        }

        public LookupDataStoreParameter DefaultValue(string value)
        {
            Properties.String("DefaultValue", value);
            return this;
        }

        [Bindable(true)]
        public bool AllowMultiple()
        {
            // Returns false when no AllowMultiple value has been stored.
            return Properties.BoolOrDefault("AllowMultiple", false)!.Value;
        }

        public LookupDataStoreParameter AllowMultiple(bool allowMultiple)
        {
            Properties.Bool("AllowMultiple", allowMultiple);
            return this;
        }
    }

}
