/*
 * Holds a decimal default value. Because decimal cannot be null, Value never returns null, so the
 * inherited IsEmpty is never true.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultNumber : DefaultValueBase
    {
        /// <summary>
        /// An instance built with the parameterless constructor holds 0, which counts as a real
        /// value.
        /// </summary>
        private decimal _number;

        public decimal Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public DefaultNumber()
        {
            DataType = EntityAttributeDataType.Number;
        }

        public DefaultNumber(decimal value)
        {
            Number = value;
            DataType = EntityAttributeDataType.Number;
        }

        /// <summary>
        /// Copies the number, data type and culture; the condition is rebuilt from a clone of its
        /// properties.
        /// </summary>
        public DefaultNumber(DefaultNumber defaultInteger)
        {
            Number = defaultInteger.Number;
            DataType = defaultInteger.DataType;
            CultureCode = defaultInteger.CultureCode;
            if (defaultInteger.Condition != null)
                Condition = new ConditionCollection(defaultInteger.Condition.Properties.Clone());
        }

        public override object Value()
        {
            return Number;
        }
    }
}
