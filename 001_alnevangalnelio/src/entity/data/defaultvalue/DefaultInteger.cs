/*
 * Holds a nullable integer default value; Value returns it boxed, so a null Integer makes the
 * inherited IsEmpty report true.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultInteger : DefaultValueBase
    {
        private long? _integer;

        public long? Integer
        {
            get { return _integer; }
            set { _integer = value; }
        }

        public DefaultInteger()
        {
            DataType = EntityAttributeDataType.Integer;
        }

        /// <summary>
        /// Passing null gives a default that counts as empty.
        /// </summary>
        public DefaultInteger(long? value)
        {
            Integer = value;
            DataType = EntityAttributeDataType.Integer;
        }

        /// <summary>
        /// Copies the value, data type and culture; the condition is rebuilt from a clone of its
        /// properties.
        /// </summary>
        public DefaultInteger(DefaultInteger defaultInteger)
        {
            Integer = defaultInteger.Integer;
            DataType = defaultInteger.DataType;
            CultureCode = defaultInteger.CultureCode;
            if (defaultInteger.Condition != null)
                Condition = new ConditionCollection(defaultInteger.Condition.Properties.Clone());
        }

        public override object Value()
        {
            return Integer;
        }
    }
}
