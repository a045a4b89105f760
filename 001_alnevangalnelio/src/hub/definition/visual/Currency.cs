/*
 * Defines a path-expression field for monetary input. Its bounds, length, precision, currency
 * type, fixed value and value expression are kept in its property collection. The bounds default
 * to plus and minus fifteen nines, MaxLength defaults to 0, and MaxDecimalPlaces and Value stay
 * null until set.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Currency : PathExpressionField<Currency>
    {
        /// <summary>
        /// Fifteen nines. This is the default upper bound, and the MinValue default is the same
        /// magnitude written as a negative literal.
        /// </summary>
        public const long MaxCurrencyValue = 999999999999999L;

        public override string Type
        {
            get
            {
                return "Currency";
            }
        }

        [Bindable(true)]
        public long MinValue()
        {
            return Properties.LongOrDefault("MinValue", -999999999999999L).Value;
        }

        public Currency MinValue(long minValue)
        {
            Properties.Long("MinValue", minValue);
            return this;
        }

        [Bindable(true)]
        public long MaxValue()
        {
            return Properties.LongOrDefault("MaxValue", MaxCurrencyValue).Value;
        }

        public Currency MaxValue(long maxValue)
        {
            Properties.Long("MaxValue", maxValue);
            return this;
        }

        [Bindable(true)]
        public int MaxLength()
        {
            // Returns 0 when no MaxLength has been stored.
            return Properties.IntOrDefault("MaxLength", 0).Value;
        }

        public Currency MaxLength(int maxLength)
        {
            Properties.Int("MaxLength", maxLength);
            return this;
        }

        [Bindable(true)]
        public int? MaxDecimalPlaces()
        {
            // No default is given, unlike MaxLength, so null means unset, and passing null to the
            // setter stores null.
            return Properties.IntOrDefault("MaxDecimalPlaces");
        }

        public Currency MaxDecimalPlaces(int? maxDecimalPlaces)
        {
            Properties.Int("MaxDecimalPlaces", maxDecimalPlaces);
            return this;
        }

        [Bindable(true)]
        public CurrencyType CurrencyType()
        {
            return Properties.EnumOrDefault("CurrencyType", alnevan.galnelio.hub.definition.visual.CurrencyType.Document);
        }

        public Currency CurrencyType(CurrencyType selectionType)
        {
            Properties.Enum("CurrencyType", selectionType);
            return this;
        }

        [Bindable(true)]
        public decimal? Value()
        {
            return Properties.DecimalOrDefault("Value");
        }

        public Currency Value(decimal? value)
        {
            Properties.Decimal("Value", value);
            return this;
        }

        /// <summary>
        /// ValueExpression is stored under its own key, apart from Value, so both can be set at
        /// once; this class does not choose between them.
        /// </summary>
        [Bindable(true)]
        [resourcebuilder.attribute.ExpressionEditorAttribute]
        public string ValueExpression()
        {
            return Properties.String("ValueExpression");
        }

        public Currency ValueExpression(string value)
        {
            Properties.String("ValueExpression", value);
            return this;
        }

        public Currency() : base("Currency") { }
        public Currency(PropertyCollection properties) : base(properties) { }
    }
}
