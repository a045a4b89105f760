/*
 * Typed, chainable accessor over a PropertyCollection for a group of currency rates, tied to a
 * partition and a rate partition, with an active flag and an optional effective date.
 * CurrencyRateGroupCollection wraps a stored list of such groups.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.currency
{
    public class CurrencyRateGroup : Propertied
    {
        public long? Id()
        {
            return Properties.LongOrDefault(Names.Id);
        }

        public CurrencyRateGroup Id(long? Id)
        {
            Properties.Long(Names.Id, Id);
            return this;
        }

        public long PartitionId()
        {
            // Falls back to 0 when no PartitionId is available, whereas CurrencyRatePartitionId
            // below has no fallback.
            return Properties.LongOrDefault(Names.PartitionId, 0) ?? 0;
        }

        public CurrencyRateGroup PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public long CurrencyRatePartitionId()
        {
            return Properties.Long(Names.CurrencyRatePartitionId);
        }

        public CurrencyRateGroup CurrencyRatePartitionId(long currencyRatePartitionId)
        {
            Properties.Long(Names.CurrencyRatePartitionId, currencyRatePartitionId);
            return this;
        }

        public string CurrencyCode()
        {
            return Properties.String(Names.CurrencyCode);
        }

        public CurrencyRateGroup CurrencyCode(string currencyCode)
        {
            Properties.String(Names.CurrencyCode, currencyCode);
            return this;
        }

        public bool IsActiveRateGroup()
        {
            // Reads false when the flag is absent.
            return Properties.BoolOrDefault(Names.IsActiveRateGroup, false) ?? false;
        }

        public CurrencyRateGroup IsActiveRateGroup(bool isActiveRateGroup)
        {
            // Written as a plain bool, so once it is set the getter's false fallback no longer
            // applies.
            Properties.Bool(Names.IsActiveRateGroup, isActiveRateGroup);
            return this;
        }

        public DateTime? EffectiveDate()
        {
            // Nullable, so a group may have no effective date; the setter accepts null as well.
            return Properties.DateTimeOrDefault(Names.EffectiveDate);
        }

        public CurrencyRateGroup EffectiveDate(DateTime? effectiveDate)
        {
            Properties.DateTime(Names.EffectiveDate, effectiveDate);
            return this;
        }

        /// <summary>
        /// Starts a record named "CurrencyRateGroup"; the PropertyCollection overload wraps an
        /// existing collection instead.
        /// </summary>
        public CurrencyRateGroup() : base(Names.CurrencyRateGroup) { }

        public CurrencyRateGroup(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Property keys shared by the getters and setters; renaming one changes which stored value
        /// is read.
        /// </summary>
        private static class Names
        {
            public const string CurrencyRateGroup = "CurrencyRateGroup";
            public const string Id = "Id";
            public const string PartitionId = "PartitionId";
            public const string CurrencyRatePartitionId = "CurrencyRatePartitionId";
            public const string CurrencyCode = "CurrencyCode";
            public const string IsActiveRateGroup = "IsActiveRateGroup";
            public const string EffectiveDate = "EffectiveDate";
        }
    }

    /// <summary>
    /// Entries are materialised as CurrencyRateGroup objects via createCurrencyRateGroup; "CurrencyRateGroups"
    /// is the stored list key.
    /// </summary>
    public class CurrencyRateGroupCollection : PropertiedCollection<CurrencyRateGroup>
    {
        /// <summary>
        /// Both constructors pass createCurrencyRateGroup, so a new list and one built from
        /// existing properties yield the same item type.
        /// </summary>
        public CurrencyRateGroupCollection() : base(Names.CurrencyRateGroups, createCurrencyRateGroup) { }

        public CurrencyRateGroupCollection(PropertyCollection properties) : base(properties, createCurrencyRateGroup) { }

        private static CurrencyRateGroup createCurrencyRateGroup(PropertyCollection properties)
        {
            return new CurrencyRateGroup(properties);
        }

        private static class Names
        {
            public const string CurrencyRateGroups = "CurrencyRateGroups";
        }
    }
}
