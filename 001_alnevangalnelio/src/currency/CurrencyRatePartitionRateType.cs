/*
 * Typed, chainable accessor that links a rate type to a rate partition by their ids, with default
 * and floating flags for that link.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyRatePartitionRateType : Propertied
    {
        /// <summary>
        /// Both ids are plain long values read without a fallback, unlike the nullable Id of
        /// CurrencyRateType.
        /// </summary>
        public long CurrencyRateTypeId()
        {
            return Properties.Long(Names.CurrencyRateTypeId);
        }

        public CurrencyRatePartitionRateType CurrencyRateTypeId(long currencyRateTypeId)
        {
            Properties.Long(Names.CurrencyRateTypeId, currencyRateTypeId);
            return this;
        }

        public long CurrencyRatePartitionId()
        {
            return Properties.Long(Names.CurrencyRatePartitionId);
        }

        /// <summary>
        /// The parameter is named ratePartitionId, but it is stored under CurrencyRatePartitionId.
        /// </summary>
        public CurrencyRatePartitionRateType CurrencyRatePartitionId(long ratePartitionId)
        {
            Properties.Long(Names.CurrencyRatePartitionId, ratePartitionId);
            return this;
        }

        /// <summary>
        /// Absent flags read as false; IsFloating below behaves the same way.
        /// </summary>
        public bool IsDefault()
        {
            return Properties.BoolOrDefault(Names.IsDefault, false) ?? false;
        }

        public CurrencyRatePartitionRateType IsDefault(bool isDefault)
        {
            Properties.Bool(Names.IsDefault, isDefault);
            return this;
        }

        public bool IsFloating()
        {
            return Properties.BoolOrDefault(Names.IsFloating, false) ?? false;
        }

        public CurrencyRatePartitionRateType IsFloating(bool isFloating)
        {
            Properties.Bool(Names.IsFloating, isFloating);
            return this;
        }

        /// <summary>
        /// The record name is "CurrencyRatePartitionRateType", held in a constant called
        /// CurrencyRateType, so it differs from the "CurrencyRateType" name used by
        /// CurrencyRateType itself.
        /// </summary>
        public CurrencyRatePartitionRateType() : base(Names.CurrencyRateType) { }

        public CurrencyRatePartitionRateType(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string CurrencyRateType = "CurrencyRatePartitionRateType";
            public const string CurrencyRatePartitionId = "CurrencyRatePartitionId";
            public const string CurrencyRateTypeId = "CurrencyRateTypeId";
            public const string IsDefault = "IsDefault";
            public const string IsFloating = "IsFloating";
        }
    }
}
