/*
 * Base for typed report parameter values, each with a Name and an IsMultiValue flag, saved as
 * properties and rebuilt through Create. DataStoreParameterValueCollection passes Create so stored
 * entries come back as their concrete classes.
 */
using alnevan.galnelio.property;

using System;

namespace alnevan.galnelio.reporting.parametervalues
{
    public abstract class DataStoreParameterValue : Propertied
    {
        protected DataStoreParameterValue(string name) : base(name)
        {
        }

        protected DataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        public string Name() => Properties.String("Name");

        /// <summary>
        /// The base setters return DataStoreParameterValue, so in a fluent chain call subclass
        /// setters such as Value before Name or IsMultiValue.
        /// </summary>
        public DataStoreParameterValue Name(string name)
        {
            Properties.String("Name", name);

            return this;
        }

        /// <summary>
        /// IsMultiValue reads false when unset.
        /// </summary>
        public bool IsMultiValue() => Properties.BoolOrDefault("IsMultiValue", false).Value;

        public DataStoreParameterValue IsMultiValue(bool isMultiValue)
        {
            Properties.Bool("IsMultiValue", isMultiValue);

            return this;
        }

        /// <summary>
        /// Picks the subclass whose class name equals PropertyName; seven names are known and any
        /// other returns null.
        /// </summary>
        public static DataStoreParameterValue Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case nameof(BoolDataStoreParameterValue):
                    return new BoolDataStoreParameterValue(properties);

                case nameof(DateTimeDataStoreParameterValue):
                    return new DateTimeDataStoreParameterValue(properties);

                case nameof(TextDataStoreParameterValue):
                    return new TextDataStoreParameterValue(properties);

                case nameof(IntegerDataStoreParameterValue):
                    return new IntegerDataStoreParameterValue(properties);

                case nameof(DoubleDataStoreParameterValue):
                    return new DoubleDataStoreParameterValue(properties);

                case nameof(LookupDataStoreParameterValue):
                    return new LookupDataStoreParameterValue(properties);

                case nameof(EntityDataStoreParameterValue):
                    return new EntityDataStoreParameterValue(properties);
            }

            return null;
        }
    }
}
