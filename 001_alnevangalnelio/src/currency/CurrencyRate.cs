/*
 * Typed accessor over a PropertyCollection for one currency rate, with chainable setters like the
 * other currency types. Rate is the stored value, and RateToDomain exposes its reciprocal,
 * inverting on both read and write and rounding to Constants.Precision places.
 * CurrencyRateCollection wraps a stored "CurrencyRates" list and turns each entry into a
 * CurrencyRate.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.currency
{
    public class CurrencyRate : Propertied
    {
        public string CurrencyCode()
        {
            return Properties.String(Names.CurrencyCode);
        }

        public CurrencyRate CurrencyCode(string currencyCode)
        {
            Properties.String(Names.CurrencyCode, currencyCode);
            return this;
        }

        public long? Id()
        {
            return Properties.LongOrDefault(Names.Id);
        }

        public CurrencyRate Id(long? Id)
        {
            Properties.Long(Names.Id, Id);
            return this;
        }

        public long PartitionId()
        {
            // A missing PartitionId reads as 0 rather than null.
            return Properties.LongOrDefault(Names.PartitionId, 0) ?? 0;
        }

        public CurrencyRate PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// CurrencyRatePartitionId is read without a fallback, unlike PartitionId above.
        /// </summary>
        public long CurrencyRatePartitionId()
        {
            return Properties.Long(Names.CurrencyRatePartitionId);
        }

        public CurrencyRate CurrencyRatePartitionId(long currencyRatePartitionId)
        {
            Properties.Long(Names.CurrencyRatePartitionId, currencyRatePartitionId);
            return this;
        }

        /// <summary>
        /// The type and group ids are nullable long values, and their setters accept null.
        /// </summary>
        public long? CurrencyRateTypeId()
        {
            return Properties.LongOrDefault(Names.CurrencyRateTypeId);
        }

        public CurrencyRate CurrencyRateTypeId(long? currencyRateTypeId)
        {
            Properties.Long(Names.CurrencyRateTypeId, currencyRateTypeId);
            return this;
        }

        public long? CurrencyRateGroupId()
        {
            return Properties.LongOrDefault(Names.CurrencyRateGroupId);
        }

        public CurrencyRate CurrencyRateGroupId(long? currencyRateGroupId)
        {
            Properties.Long(Names.CurrencyRateGroupId, currencyRateGroupId);
            return this;
        }

        public decimal Rate()
        {
            // Reads the raw stored value with no default, unlike RateToDomain, which treats a
            // missing rate as 1.
            return Properties.Decimal(Names.Rate);
        }

        public CurrencyRate Rate(decimal rate)
        {
            Properties.Decimal(Names.Rate, rate);
            return this;
        }

        /// <summary>
        /// Computes 1 / rate rounded to 9 decimals, with midpoints rounded away from zero. A rate
        /// of 0 maps to 1 instead of dividing by zero. Example: 3 gives 0.333333333.
        /// </summary>
        private decimal roundedRateToDomain(decimal rate)
        {
            if (rate == 0)
            {
                return 1;
            }

            return Math.Round(1 / rate, Constants.Precision, MidpointRounding.AwayFromZero);
        }

        public decimal RateToDomain()
        {
            // An absent Rate is treated as 1, so the result is then 1 as well.
            var rate = Properties.DecimalOrDefault(Names.Rate, 1).Value;
            return roundedRateToDomain(rate);
        }

        public CurrencyRate RateToDomain(decimal rateToDomain)
        {
            // Stores the reciprocal in Rate, so there is no separate field. RateToDomain(4) writes
            // a Rate of 0.25, and reading it back gives 4. Because of rounding, RateToDomain(3)
            // writes 0.333333333 and reads back as 3.000000003.
            Properties.Decimal(Names.Rate, roundedRateToDomain(rateToDomain));
            return this;
        }

        public CurrencyRate() : base(Names.CurrencyRate) { }

        public CurrencyRate(PropertyCollection properties) : base(properties) { }

        public static class Constants
        {
            /// <summary>
            /// Decimal places used for the reciprocal in roundedRateToDomain, on both read and
            /// write.
            /// </summary>
            public const int Precision = 9;
        }

        private static class Names
        {
            public const string CurrencyRate = "CurrencyRate";
            public const string CurrencyCode = "CurrencyCode";
            public const string Rate = "Rate";
            public const string PartitionId = "PartitionId";
            public const string Id = "Id";
            public const string CurrencyRatePartitionId = "CurrencyRatePartitionId";
            public const string CurrencyRateTypeId = "CurrencyRateTypeId";
            public const string CurrencyRateGroupId = "CurrencyRateGroupId";
        }
    }

    /// <summary>
    /// Each stored entry is wrapped as a CurrencyRate through createCurrencyRate; the collection name is
    /// the storage key for the list.
    /// </summary>
    public class CurrencyRateCollection : PropertiedCollection<CurrencyRate>
    {
        public CurrencyRateCollection() : base(Names.CurrencyRates, createCurrencyRate) { }

        public CurrencyRateCollection(PropertyCollection properties) : base(properties, createCurrencyRate) { }

        private static CurrencyRate createCurrencyRate(PropertyCollection properties)
        {
            return new CurrencyRate(properties);
        }

        private static class Names
        {
            public const string CurrencyRates = "CurrencyRates";
        }
    }
}
