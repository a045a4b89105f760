/*
 * Report parameter value holding a nullable bool.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class BoolDataStoreParameterValue : DataStoreParameterValue
    {
        public BoolDataStoreParameterValue() : base(nameof(BoolDataStoreParameterValue))
        {
        }

        public BoolDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// No fallback is given, so an unset Value can read as null, unlike BoolFilterValue, which
        /// reads false.
        /// </summary>
        public bool? Value() => Properties.BoolOrDefault("Value");

        public BoolDataStoreParameterValue Value(bool? value)
        {
            Properties.Bool("Value", value);

            return this;
        }
    }
}
