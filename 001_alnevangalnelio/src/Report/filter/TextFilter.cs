/*
 * A plain text filter whose DataType is Text. Names.Text both names new instances and is the
 * PropertyName that Filter.Create maps back to TextFilter.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class TextFilter : Filter<TextFilter>
    {
        public TextFilter()
            : base(Names.Text)
        {
        }

        public TextFilter(PropertyCollection properties)
            : base(properties)
        {
        }

        public override EntityAttributeDataType DataType()
        {
            return EntityAttributeDataType.Text;
        }

        internal static class Names
        {
            public const string Text = "Text";
        }
    }
}
