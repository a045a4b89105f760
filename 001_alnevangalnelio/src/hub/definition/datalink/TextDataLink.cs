/*
 * Data link that stores a target path in To and an expression string in Value under a "Text"
 * element; both are read and written straight through the property collection.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class TextDataLink
        : DataLink
    {

        [Bindable(true)]
        [PathEditor]
        public string To()
        {
            return Properties.String(Names.To);
        }

        public TextDataLink To(string to)
        {
            Properties.String(Names.To, to);
            return this;
        }

        [Bindable(true)]
        [ExpressionEditor]
        public string Value()
        {
            // Value is returned as stored; nothing here evaluates the expression.
            return Properties.String(Names.Value);
        }

        public TextDataLink Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Names is protected, so subclasses can reuse these keys.
        /// </summary>
        protected static class Names
        {
            public const string Text = nameof(Text);

            public const string Value = nameof(Value);

            public const string To = nameof(To);
        }

        public TextDataLink()
            : base(Names.Text) { }

        public TextDataLink(PropertyCollection properties)
            : base(properties) { }
    }
}
