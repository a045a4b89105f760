/*
 * Integer parameter type with an optional default value under "DefaultValue". The getter falls
 * back to null, so an unset default can be told apart from 0.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class IntegerDataStoreParameter : DataStoreParameter
    {
        public IntegerDataStoreParameter()
            : base("IntegerDataStoreParameter")
        {
        }

        public IntegerDataStoreParameter(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public int? DefaultValue() => Properties.IntOrDefault("DefaultValue", default(int?));

        public IntegerDataStoreParameter DefaultValue(int? value)
        {
            Properties.Int("DefaultValue", value);
            return this;
        }
    }
}
