/*
 * Padding settings for text output: a padding value, a length and a side, stored in the property
 * collection and set through chaining setters.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
    [Bindable(true)]
    public class TextPadding : Propertied
    {
        [Bindable(true)]
        public string Value() => Properties.String(Names.Value);

        public TextPadding Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Length is read with Properties.Int, with no fallback passed in.
        /// </summary>
        [Bindable(true)]
        public int Length() => Properties.Int(Names.Length);

        /// <summary>
        /// Named Places but writes the Length key, so it is the setter paired with Length().
        /// </summary>
        public TextPadding Places(int length)
        {
            Properties.Int(Names.Length, length);
            return this;
        }

        /// <summary>
        /// PaddingType.Left is the fallback when no type was stored.
        /// </summary>
        [Bindable(true)]
        public PaddingType Type() => Properties.EnumOrDefault<PaddingType>(Names.Type, PaddingType.Left);

        public TextPadding Type(PaddingType type)
        {
            Properties.Enum(Names.Type, type);
            return this;
        }

        public TextPadding() : base(Names.TextPadding)
        {
        }

        public TextPadding(PropertyCollection properties) : base(properties)
        {
        }
        
        static class Names
        {
            public const string TextPadding = "TextPadding";
            public const string Length = "Length";
            public const string Type = "Type";
            public const string Value = "Value";
        }
    }
}
