/*
 * Report parameter holding an optional double.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class DoubleDataStoreParameterValue : DataStoreParameterValue
    {
        public DoubleDataStoreParameterValue() : base(nameof(DoubleDataStoreParameterValue))
        {
        }

        public DoubleDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// No default is supplied to DoubleOrDefault, so an unset value is not turned into 0.0 as
        /// DoubleFilterValue does.
        /// </summary>
        public double? Value() => Properties.DoubleOrDefault("Value");

        public DoubleDataStoreParameterValue Value(double? value)
        {
            Properties.Double("Value", value);

            return this;
        }
    }
}
