/*
 * Date-and-time parameter type with an optional default value under "DefaultValue". The getter
 * falls back to null, so an unset default differs from any real date.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.datasource.parameter
{
    [Bindable(true)]
    public sealed class DateTimeDataStoreParameter : DataStoreParameter
    {
        public DateTimeDataStoreParameter()
            : base("DateTimeDataStoreParameter")
        {
        }

        public DateTimeDataStoreParameter(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public DateTime? DefaultValue() => Properties.DateTimeOrDefault("DefaultValue", default(DateTime?));

        public DateTimeDataStoreParameter DefaultValue(DateTime? defaultValue)
        {
            Properties.DateTime("DefaultValue", defaultValue);
            return this;
        }
    }
}
