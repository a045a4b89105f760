/*
 * Attribute value holding an optional Guid, where null means empty. It checks values against its
 * current and initial values and against other attribute data, orders itself for sorting, and
 * renders as text for display and activity output.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity
{
    public class GuidAttributeData : AttributeData
    {
        #region Properties
        public override AttributeType Type
        {
            get
            {
                return AttributeType.Guid;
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
        public Guid? Value { get; protected set; }
        #endregion

        #region Lifecycle
        public GuidAttributeData(AttributeState changeState, Guid? value)
            : base(changeState)
        {
            Value = value;
        }

        public GuidAttributeData(AttributeState changeState, Guid? value, GuidAttributeData previous)
            : base(changeState, previous)
        {
            Value = value;
        }

        public override AttributeData Clone(AttributeState attributeState, EntityData parent)
        {
            // The parent argument is unused, and the clone has no previous data, so it starts
            // without history.
            return new GuidAttributeData(attributeState, Value, null);
        }
        #endregion
        #region Value Comparison
        protected override bool isInitialValue<T>(T value)
        {
            // Initial comes from the base class and is cast to this type, so it has to be a
            // GuidAttributeData.
            var prev = (GuidAttributeData)Initial;

            if (prev.Value == null)
            {
                return value == null;
            }

            // A match needs T to be Guid?. A call with plain Guid returns false even for an equal
            // value, because typeof(Guid) differs from typeof(Guid?).
            if (typeof(T) == typeof(Guid?))
            {
                return prev.Value.Equals(value);
            }

            return false;
        }

        /// <summary>
        /// A null Value matches only a null argument. Otherwise the same Guid? type rule applies as
        /// for the initial-value check.
        /// </summary>
        public override bool IsCurrentValue<T>(T value)
        {
            if (Value == null)
            {
                return value == null;
            }

            if (typeof(T) == typeof(Guid?))
            {
                return Value.Equals(value);
            }

            return false;
        }

        public override bool HasCurrentValue(AttributeData attributeData)
        {
            // Data of another attribute type never counts as holding the same value.
            var that = attributeData as GuidAttributeData;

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
            // The verbose form prints "(null)" for an empty value, while the plain ToString below
            // gives an empty string.
            return Value.HasValue ? Value.ToString() : "(null)";
        }

        public override string ToString()
        {
            return Value.ToString();
        }
        #endregion

        #region IComparable
        /// <summary>
        /// Values of different attribute types compare as equal (0). A null value sorts before any
        /// Guid, and two nulls are equal.
        /// </summary>
        public override int CompareTo(AttributeData other)
        {
            if (Type != other.Type)
            {
                return 0;
            }

            var otherGuidData = other as GuidAttributeData;

            if (Value == otherGuidData.Value)
            {
                return 0;
            }

            if (Value == null && otherGuidData.Value != null)
            {
                return -1;
            }

            if (Value != null && otherGuidData.Value == null)
            {
                return 1;
            }

            return Value.Value.CompareTo(otherGuidData.Value.Value);
        }

        #endregion
        #region Serialization
        public override string ToActivityFormat()
        {
            return Value.HasValue ? Value.ToString() : "";
        }

        public override object ToObject()
        {
            return Value;
        }
        #endregion
    }
}
