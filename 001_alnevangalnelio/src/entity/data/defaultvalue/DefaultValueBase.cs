/*
 * Forms the common base for default values, holding the condition, data type, culture code, Remove
 * flag and value type shared by every subclass. Subclasses override Value to produce their value.
 * IsEmpty and ToString build on Value and on DefaultValueLoader's XML output.
 */
using System;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultValueBase
    {
        private ConditionCollection _condition;

        /// <summary>
        /// Subclasses must override this; on a plain base instance, Value and the default IsEmpty
        /// both throw NotImplementedException.
        /// </summary>
        public virtual object Value()
        {
            throw new NotImplementedException();
        }

        public ConditionCollection Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        public EntityAttributeDataType DataType { get; set; }

        public string CultureCode { get; set; }

        public override string ToString()
        {
            // Serializes the value through DefaultValueLoader's XML form, so the text shows the
            // stored configuration.
            return new DefaultValueLoader().CreateXml(this).ToString();
        }

        public virtual bool IsConfig()
        {
            return false;
        }

        /// <summary>
        /// Calls Value, so for DefaultDate and DefaultText this evaluates the default; DefaultDate
        /// overrides it with a check that does not compute a date.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return Value() == null;
        }

        public bool Remove { get; set; }

        public DefaultValueType Type { get; set; }
    }
}
