/*
 * Holds a boolean default for an entity attribute and hands it out through Value() as a boxed
 * bool. Both value constructors fix DataType to Boolean. The copy constructor carries over the
 * value, data type and culture code, and gives the copy its own ConditionCollection built from
 * cloned properties rather than the source's instance.
 */
using alnevan.galnelio.hub.condition;
using System;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultBoolean : DefaultValueBase
    {
        private bool _boolean;

        public bool Boolean
        {
            get { return _boolean; }
            set { _boolean = value; }
        }

        public DefaultBoolean() : base()
        {
            DataType = EntityAttributeDataType.Boolean;
        }
        public DefaultBoolean(bool value) : base()
        {
            Boolean = value;
            DataType = EntityAttributeDataType.Boolean;
        }

        public DefaultBoolean(DefaultBoolean defaultBoolean) : base()
        {
            Boolean = defaultBoolean.Boolean;
            DataType = defaultBoolean.DataType;
            CultureCode = defaultBoolean.CultureCode;
            // A null source Condition leaves the copy's Condition unassigned by this constructor.
            if (defaultBoolean.Condition != null)
            {
                Condition = new ConditionCollection(defaultBoolean.Condition.Properties.Clone());
            }
        }

        /// <summary>
        /// Returns the value associated with this DefaultValue
        /// </summary>
        /// <returns></returns>
        public override object Value()
        {
            // Boxed as object, so callers unbox to bool.
            return Boolean;
        }
    }
}
