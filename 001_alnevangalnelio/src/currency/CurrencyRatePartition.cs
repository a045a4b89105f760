/*
 * Typed, chainable accessor for a currency rate partition's settings: its ids, whether rates are
 * current-only or dated, and whether the active rate updates automatically. IsUsingEffectiveDates
 * is derived from the structure type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyRatePartition : Propertied
    {
        /// <summary>
        /// The two recognised values of RateStructureType; comparisons against them are exact and
        /// case-sensitive.
        /// </summary>
        public const string RateStructureType_Current = "Current";
        public const string RateStructureType_Dated = "Dated";

        public long Id()
        {
            // Read without a fallback, unlike the Id getters of CurrencyPartition and
            // CurrencyRateGroup.
            return Properties.Long(Names.Id);
        }

        public CurrencyRatePartition Id(long Id)
        {
            Properties.Long(Names.Id, Id);
            return this;
        }

        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public CurrencyRatePartition PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public string RateStructureType()
        {
            // A missing value reads as "Current", so an unset partition does not count as dated.
            return Properties.String(Names.RateStructureType) ?? RateStructureType_Current;
        }

        public CurrencyRatePartition RateStructureType(string rateStructureType)
        {
            Properties.String(Names.RateStructureType, rateStructureType);
            return this;
        }

        public bool IsActiveRateAutoUpdated()
        {
            // Defaults to true when absent, unlike the flags of the other currency types, which
            // default to false.
            return Properties.BoolOrDefault(Names.IsActiveRateAutoUpdated, true) ?? true;
        }

        public CurrencyRatePartition IsActiveRateAutoUpdated(bool isActiveRateAutoUpdated)
        {
            Properties.Bool(Names.IsActiveRateAutoUpdated, isActiveRateAutoUpdated);
            return this;
        }

        public bool IsUsingEffectiveDates()
        {
            // True only for exactly "Dated"; "dated" or any other string counts as not using
            // effective dates.
            return RateStructureType() == RateStructureType_Dated;
        }

        public CurrencyRatePartition() : base(Names.CurrencyRatePartition) { }

        public CurrencyRatePartition(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string CurrencyRatePartition = "CurrencyRatePartition";
            public const string PartitionId = "PartitionId";
            public const string Id = "Id";
            public const string RateStructureType = "RateStructureType";
            public const string IsActiveRateAutoUpdated = "IsActiveRateAutoUpdated";
        }
    }
}
