/*
 * Floating-point parameter type with an optional default value under "DefaultValue". The getter
 * falls back to null when unset, which keeps a missing default apart from 0.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class DoubleDataStoreParameter : DataStoreParameter
    {
        public DoubleDataStoreParameter()
            : base("DoubleDataStoreParameter")
        {
        }

        public DoubleDataStoreParameter(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public double? DefaultValue() => Properties.DoubleOrDefault("DefaultValue", default(double?));

        public DoubleDataStoreParameter DefaultValue(double? defaultValue)
        {
            Properties.Double("DefaultValue", defaultValue);
            return this;
        }
    }
}
