/*
 * Typed, chainable accessor for a named currency rate type with a nullable Id and default and
 * floating flags. CurrencyRateTypeCollection wraps a stored list and yields each item as a
 * CurrencyRateType.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.currency
{
    public class CurrencyRateType : Propertied
    {
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        /// <summary>
        /// Each setter stores its value and returns this, for example new
        /// CurrencyRateType().Name("Spot").IsDefault(true).
        /// </summary>
        public CurrencyRateType Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public long? Id()
        {
            // Nullable, unlike CurrencyRateTypeId in CurrencyRatePartitionRateType, which is a
            // plain long.
            return Properties.LongOrDefault(Names.Id);
        }

        public CurrencyRateType Id(long? Id)
        {
            Properties.Long(Names.Id, Id);
            return this;
        }

        public bool IsDefault()
        {
            // Absent flags read as false, the same as IsFloating.
            return Properties.BoolOrDefault(Names.IsDefault, false) ?? false;
        }

        public CurrencyRateType IsDefault(bool isDefault)
        {
            Properties.Bool(Names.IsDefault, isDefault);
            return this;
        }

        public bool IsFloating()
        {
            return Properties.BoolOrDefault(Names.IsFloating, false) ?? false;
        }

        public CurrencyRateType IsFloating(bool isFloating)
        {
            Properties.Bool(Names.IsFloating, isFloating);
            return this;
        }

        /// <summary>
        /// Starts a record named "CurrencyRateType"; the other constructor wraps an existing
        /// property collection.
        /// </summary>
        public CurrencyRateType() : base(Names.CurrencyRateType) { }

        public CurrencyRateType(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            /// <summary>
            /// Record name for this type; CurrencyRatePartitionRateType uses a different one.
            /// </summary>
            public const string CurrencyRateType = "CurrencyRateType";
            public const string Id = "Id";
            public const string Name = "Name";
            public const string IsDefault = "IsDefault";
            public const string IsFloating = "IsFloating";
        }
    }

    /// <summary>
    /// Items are built as CurrencyRateType through createCurrencyRateType under the list key
    /// "CurrencyRateTypes".
    /// </summary>
    public class CurrencyRateTypeCollection : PropertiedCollection<CurrencyRateType>
    {
        public CurrencyRateTypeCollection() : base(Names.CurrencyRateTypes, createCurrencyRateType) { }

        public CurrencyRateTypeCollection(PropertyCollection properties) : base(properties, createCurrencyRateType) { }

        private static CurrencyRateType createCurrencyRateType(PropertyCollection properties)
        {
            return new CurrencyRateType(properties);
        }

        private static class Names
        {
            public const string CurrencyRateTypes = "CurrencyRateTypes";
        }
    }
}
