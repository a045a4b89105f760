/*
 * Typed view over a PropertyCollection for a currency assigned to a partition. Each getter reads a
 * named property, and each setter writes it and returns this, so calls chain, as in new
 * CurrencyPartition().PartitionId(5).CurrencyCode("EUR").
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.currency
{
    public class CurrencyPartition : Propertied
    {
        public string CurrencyCode()
        {
            return Properties.String(Names.CurrencyCode);
        }

        public CurrencyPartition CurrencyCode(string currencyCode)
        {
            Properties.String(Names.CurrencyCode, currencyCode);
            return this;
        }

        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public CurrencyPartition PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public long Id()
        {
            // Unlike the other getters here, this falls back to 0 when no Id value is available.
            return Properties.LongOrDefault(Names.Id, 0) ?? 0;
        }

        public CurrencyPartition Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        /// <summary>
        /// The name-only constructor starts a record named "CurrencyPartition"; the other
        /// constructor wraps an existing collection.
        /// </summary>
        public CurrencyPartition() : base(Names.CurrencyPartition) { }

        public CurrencyPartition(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public const string CurrencyPartition = "CurrencyPartition";
            public const string Id = "Id";
            public const string CurrencyCode = "CurrencyCode";
            public const string PartitionId = "PartitionId";
        }
    }
}
