/*
 * Holds a decimal currency amount as an entity attribute default and returns it from Value() as a
 * boxed decimal. The two value constructors set DataType to Currency.
 */
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultCurrency : DefaultValueBase
    {
        private decimal _amount;

        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public DefaultCurrency() : base()
        {
            DataType = EntityAttributeDataType.Currency;
        }
        public DefaultCurrency(decimal value) : base()
        {
            Amount = value;
            DataType = EntityAttributeDataType.Currency;
        }

        /// <summary>
        /// Copies amount, data type and culture code. The source's condition properties are cloned
        /// into a new ConditionCollection; a null source Condition leaves the copy's Condition
        /// unassigned here.
        /// </summary>
        public DefaultCurrency(DefaultCurrency defaultInteger) : base()
        {
            Amount = defaultInteger.Amount;
            DataType = defaultInteger.DataType;
            CultureCode = defaultInteger.CultureCode;
            if (defaultInteger.Condition != null)
            {
                Condition = new ConditionCollection(defaultInteger.Condition.Properties.Clone());
            }
        }

        /// <summary>
        /// Returns the value associated with this DefaultValue
        /// </summary>
        /// <returns></returns>
        public override object Value()
        {
            // The decimal is boxed, so callers unbox to decimal rather than double.
            return Amount;
        }
    }
}
