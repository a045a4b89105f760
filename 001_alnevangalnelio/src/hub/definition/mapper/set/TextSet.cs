/*
 * Set kind named Text whose value is a plain string; Set.Create builds it for nodes named Text.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.set
{
    [Bindable(true)]
    public class TextSet : Set
    {
        [Bindable(true)]
        public string Value() => Properties.String(Names.Value);

        public TextSet Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Hides the base On to return TextSet for chaining; the cast cannot fail because the base
        /// method returns this.
        /// </summary>
        public new TextSet On(EntityOn on)
        {
            return (TextSet)base.On(on);
        }

        public TextSet() : base(Names.Text)
        {
        }

        public TextSet(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Text = "Text";
            public const string Value = "Value";
        }
    }
}
