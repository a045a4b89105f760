/*
 * An assignment that holds literal text along with a nullable SuppressTokenization flag; the Id
 * accessors are in the other part of this partial class. Its data type is Text, and the name
 * "Text" given to new instances matches the literal that AssignmentCollection switches on.
 */
using alnevan.galnelio.entity;
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.assignment
{
    [Bindable(true)]
    public partial class Text : VariableAssignment
    {

        internal class Names
        {
            public const string Text = "Text";
            public const string Value = "Value";
            public const string SuppressTokenization = "SuppressTokenization";
        }

        [Bindable(true)]
        public string Value() => Properties.String(Names.Value);

        public Text Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        [Bindable(true)]
        public bool? SuppressTokenization() => Properties.BoolOrDefault(Names.SuppressTokenization);

        public Text SuppressTokenization(bool? value)
        {
            Properties.Bool(Names.SuppressTokenization, value);
            return this;
        }

        public override EntityAttributeDataType DataType() => EntityAttributeDataType.Text;

        //One of the "Required" constructors
        public Text() : base(Names.Text)
        {
        }

        public Text(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Runs when Culturize is called on the base Assignment. The current Value, even when null,
        /// is passed to the tokenizer as a resource key and the result replaces it, and then the
        /// base hook runs.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            Value(tokenizer(Value()));

            base.culturize(tokenizer);
        }

        public override object Clone() => new Text(Properties.Clone());
    }
}
