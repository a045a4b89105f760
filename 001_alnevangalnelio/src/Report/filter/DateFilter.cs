/*
 * A filter whose DataType is Date. Names.Date names a new instance and is also the PropertyName
 * that Filter.Create matches to rebuild a stored filter as a DateFilter.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class DateFilter : Filter<DateFilter>
    {
        public DateFilter()
            : base(Names.Date)
        {
        }

        public DateFilter(PropertyCollection properties)
            : base(properties)
        {
        }

        public override EntityAttributeDataType DataType()
        {
            return EntityAttributeDataType.Date;
        }

        internal static class Names
        {
            public const string Date = "Date";
        }
    }
}
