/*
 * Report parameter holding an optional int.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class IntegerDataStoreParameterValue : DataStoreParameterValue
    {
        public IntegerDataStoreParameterValue() : base(nameof(IntegerDataStoreParameterValue))
        {
        }

        public IntegerDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Getter and setter both use int?, so null passes through this class without a fallback.
        /// </summary>
        public int? Value() => Properties.IntOrDefault("Value");

        public IntegerDataStoreParameterValue Value(int? value)
        {
            Properties.Int("Value", value);

            return this;
        }
    }
}
