/*
 * Text conversion settings for a mapping: a value, its value type, a mapping type, a separator and
 * an optional TextPadding child. Scalar settings live in the property collection. The padding
 * child is also cached as an object, either set directly or rebuilt from a stored Padding node in
 * onPropertiesSet.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapping
{
    [Bindable(true)]
    public class MappingToText : Propertied
    {
        /// <summary>
        /// Protected, so subclasses can read the cached padding without going through the getter.
        /// </summary>
        protected TextPadding _textPadding;

        [Bindable(true)]
        public string Value() => Properties.String(Names.Value);

        public MappingToText Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        /// <summary>
        /// Falls back to MappingValueType.Default when no value type was stored; Type() does the
        /// same with MappingType.Default.
        /// </summary>
        [Bindable(true)]
        public MappingValueType ValueType() => Properties.EnumOrDefault<MappingValueType>(Names.ValueType, MappingValueType.Default);

        public MappingToText ValueType(MappingValueType valueType)
        {
            Properties.Enum(Names.ValueType, valueType);
            return this;
        }

        [Bindable(true)]
        public MappingType Type() => Properties.EnumOrDefault<MappingType>(Names.Type, MappingType.Default);

        public MappingToText Type(MappingType type)
        {
            Properties.Enum(Names.Type, type);
            return this;
        }

        [Bindable(true)]
        public string Separator() => Properties.String(Names.Separator);

        public MappingToText Separator(string separator)
        {
            Properties.String(Names.Separator, separator);
            return this;
        }

        [Bindable(true)]
        public TextPadding Padding()
        {
            return _textPadding;
        }

        /// <summary>
        /// Returns nothing, so unlike the other setters it cannot be chained; passing null stores
        /// null and clears the cached padding.
        /// </summary>
        public void Padding(TextPadding padding)
        {
            _textPadding = padding;
            Properties.Properties(Names.Padding, _textPadding?.Properties);
        }

        public MappingToText() : base(Names.ToText)
        {
        }

        public MappingToText(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Restores the cached padding from a loaded Padding node.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var padding = Properties.Properties(Names.Padding);

            if (padding != null)
            {
                _textPadding = new TextPadding(padding);
            }
        }
        
        static class Names
        {
            public const string ToText = "ToText";
            public const string Type = "Type";
            public const string Value = "Value";
            public const string Separator = "Separator";
            public const string ValueType = "ValueType";
            public const string Padding = "Padding";
        }
    }
}
