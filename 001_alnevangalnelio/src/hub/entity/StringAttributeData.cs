/*
 * Holds one text attribute value and answers the comparisons the attribute base asks for. Equality
 * checks are ordinal and case-sensitive, and a null value matches only null, so "" and null stay
 * distinct. Cloning keeps the text but drops the link to a previous value. The text forms differ
 * only in how they show null: "(null)" in the verbose form, an empty string in the activity
 * format, and null itself from ToString().
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
    /// <summary>
    /// A text attribute value. Null means empty; an empty string is a value.
    /// </summary>
    public class StringAttributeData : AttributeData
    {
        public override AttributeType Type { get { return AttributeType.String; } }
        public override bool IsEmpty { get { return Value == null; } }

        public string Value { get; protected set; }

        public StringAttributeData(AttributeState changeState, string value) : base(changeState)
        {
            Value = value;
        }

        public StringAttributeData(AttributeState changeState, string value, StringAttributeData previous) : base(changeState, previous)
        {
            Value = value;
        }

        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            // The clone passes null as previous and does not use the given parent.
            return new StringAttributeData(attributeState, Value, null);
        }

        protected override bool isInitialValue<T>(T value)
        {
            // Assumes Initial is a StringAttributeData; any other type there makes the cast throw
            // InvalidCastException.
            var initial = ((StringAttributeData)Initial).Value;
            if (initial == null)
                return value == null;
            // Values that are not strings never match, so an int 5 checked against an initial "5"
            // gives false.
            return value is string s && string.Equals(initial, s, StringComparison.Ordinal);
        }

        public override bool IsCurrentValue<T>(T value)
        {
            if (Value == null)
                return value == null;
            return value is string s && string.Equals(Value, s, StringComparison.Ordinal);
        }

        public override bool HasCurrentValue(AttributeData attributeData)
        {
            StringAttributeData data = attributeData as StringAttributeData;
            if (data == null)
                return false;
            return IsCurrentValue(data.Value);
        }

        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            return Value ?? "(null)";
        }

        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Values of other attribute types compare as equal; null sorts before any text.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if (Type != other.Type)
                return 0;
            // CompareOrdinal compares UTF-16 code units, so "B" sorts before "a".
            return string.CompareOrdinal(Value, ((StringAttributeData)other).Value);
        }

        public override string ToActivityFormat()
        {
            return Value ?? "";
        }

        public override object ToObject()
        {
            return Value;
        }
    }
}
