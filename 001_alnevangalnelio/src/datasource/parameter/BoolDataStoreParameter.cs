/*
 * Boolean parameter type whose only extra setting is an optional default value under
 * "DefaultValue". The getter falls back to null rather than false, so "no default" stays distinct
 * from a default of false.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class BoolDataStoreParameter : DataStoreParameter
    {
        public BoolDataStoreParameter()
            : base("BoolDataStoreParameter")
        {
        }

        public BoolDataStoreParameter(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public bool? DefaultValue() => Properties.BoolOrDefault("DefaultValue", default(bool?));

        public BoolDataStoreParameter DefaultValue(bool? defaultValue)
        {
            Properties.Bool("DefaultValue", defaultValue);
            return this;
        }
    }
}
