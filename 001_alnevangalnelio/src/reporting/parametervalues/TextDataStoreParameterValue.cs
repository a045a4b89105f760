/*
 * Report parameter holding a single string Value, stored and returned as given.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class TextDataStoreParameterValue : DataStoreParameterValue
    {
        public TextDataStoreParameterValue() : base(nameof(TextDataStoreParameterValue))
        {
        }

        public TextDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The string getter has no default, so the result for an unset Value depends on the
        /// property store.
        /// </summary>
        public string Value() => Properties.String("Value");

        public TextDataStoreParameterValue Value(string value)
        {
            Properties.String("Value", value);

            return this;
        }
    }
}
