/*
 * Attribute value holding an optional 64-bit integer, where null means empty. It checks values
 * against its current and initial values and against other attribute data, orders itself for
 * sorting with null first, and renders as text for display and activity output.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
    public class IntegerAttributeData : AttributeData
    {
        #region Properties
        public override AttributeType Type
        {
            get
            {
                return AttributeType.Integer;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return !Value.HasValue;
            }
        }


        /// <summary>
        /// A null value marks the attribute as empty, which the JSON converter uses to skip it.
        /// </summary>
        public long? Value { get; protected set; }
        #endregion

        #region Lifecycle
        public IntegerAttributeData(AttributeState changeState, long? value)
            : base(changeState)
        {
            Value = value;
        }

        public IntegerAttributeData(AttributeState changeState, long? value, IntegerAttributeData previous)
            : base(changeState, previous)
        {
            Value = value;
        }

        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            // The parent argument is unused, and the clone is built without previous data, so it
            // starts without history.
            return new IntegerAttributeData(attributeState, Value, null);
        }
        #endregion
        #region Value Comparison
        protected override bool isInitialValue<T>(T value)
        {
            // Initial comes from the base class and is cast to this type, so it has to be an
            // IntegerAttributeData.
            var prev = (IntegerAttributeData)Initial;

            if (prev.Value == null)
            {
                return value == null;
            }

            // Only T equal to long? can match. With Value 5, IsCurrentValue<long?>(5) is true, but
            // IsCurrentValue<int?>(5) and IsCurrentValue<long>(5) are false.
            if (typeof(T) == typeof(Int64?))
            {
                return prev.Value.Equals(value);
            }

            return false;
        }

        public override bool IsCurrentValue<T>(T value)
        {
            // A null Value matches only a null argument.
            if (Value == null)
            {
                return value == null;
            }

            if (typeof(T) == typeof(Int64?))
            {
                return Value.Equals(value);
            }

            return false;
        }

        public override bool HasCurrentValue(AttributeData attributeData)
        {
            // Data of another attribute type never counts as holding the same value.
            var that = attributeData as IntegerAttributeData;

            if (that == null)
            {
                return false;
            }

            return this.IsCurrentValue(that.Value);
        }
        #endregion

        #region ToString

        public override string ToString(bool verbose, int indentLevel, HashSet<EntityData> traversed)
        {
            // The verbose form prints "(null)" when empty, while the plain ToString gives an empty
            // string.
            return Value.HasValue ? Value.ToString() : "(null)";
        }

        public override string ToString()
        {
            return Value.ToString();
        }
        #endregion

        #region IComparable
        /// <summary>
        /// Values of different attribute types compare as 0. Otherwise null sorts first: null
        /// against 3 gives -1, 3 against null gives 1, and 3 against 7 gives -1.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if (Type != other.Type)
            {
                return 0;
            }

            var otherIntegerData = other as IntegerAttributeData;

            if (Value == otherIntegerData.Value)
            {
                return 0;
            }

            if (Value == null && otherIntegerData.Value != null)
            {
                return -1;
            }

            if (Value != null && otherIntegerData.Value == null)
            {
                return 1;
            }

            return Value.Value.CompareTo(otherIntegerData.Value.Value);
        }

        #endregion
        #region Serialization
        public override string ToActivityFormat()
        {
            // An empty value gives an empty string here rather than "(null)".
            return Value.HasValue ? Value.ToString() : "";
        }

        public override object ToObject()
        {
            return Value;
        }
        #endregion
    }
}
