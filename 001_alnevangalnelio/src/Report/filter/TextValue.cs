/*
 * A lookup value that holds one string under the Value key. Its Text name is the only one
 * Value.Create recognises, so stored items named Text come back as TextValue.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class TextValue : Value
    {
        public string Value()
        {
            return Properties.String("Value");
        }

        public TextValue Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        public TextValue()
            : base(Names.Text)
        {
        }

        public TextValue(PropertyCollection properties)
            : base(properties)
        {
        }

        internal static class Names
        {
            public const string Text = "Text";
        }
    }
}
