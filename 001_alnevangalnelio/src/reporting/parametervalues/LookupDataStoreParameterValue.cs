/*
 * Report parameter pairing a LookupList string with a Value string; both are stored as given, and
 * nothing here checks that Value belongs to the list.
 */
using alnevan.galnelio.property;

using System;

namespace alnevan.galnelio.reporting.parametervalues
{
    public sealed class LookupDataStoreParameterValue : DataStoreParameterValue
    {
        public LookupDataStoreParameterValue() : base(nameof(LookupDataStoreParameterValue))
        {
        }

        public LookupDataStoreParameterValue(PropertyCollection properties) : base(properties)
        {
        }

        public string LookupList() => Properties.String("LookupList");

        public LookupDataStoreParameterValue LookupList(string lookupList)
        {
            Properties.String("LookupList", lookupList);

            return this;
        }

        /// <summary>
        /// Value is a single string even when IsMultiValue is set in the base.
        /// </summary>
        public string Value() => Properties.String("Value");

        public LookupDataStoreParameterValue Value(string value)
        {
            Properties.String("Value", value);

            return this;
        }
    }
}
