/*
 * A data store parameter with a text default value, stored under "DefaultValue" in the base
 * property collection. Its setter returns the instance so calls can be chained.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class TextDataStoreParameter : DataStoreParameter
    {
        /// <summary>
        /// Passes the parameter's type name to the base class.
        /// </summary>
        public TextDataStoreParameter() : base("TextDataStoreParameter")
        {
        }

        /// <summary>
        /// Wraps an existing property collection.
        /// </summary>
        public TextDataStoreParameter(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string DefaultValue()
        {
            return Properties.String("DefaultValue");
        }

        public TextDataStoreParameter DefaultValue(string value)
        {
            Properties.String("DefaultValue", value);
            return this;
        }
    }

}
