/*
 * Holds expressions rebuilt from property collections. createExpression picks the concrete class
 * from each entry's PropertyName, so "DateDiff", "TimeDiff" and "Sum" each map to their own type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.expression
{
    public class ExpressionCollection : PropertiedCollection<Expression>
    {
        #region Constructors

        public ExpressionCollection (string name) :
            base (name, createExpression) { }

        public ExpressionCollection (PropertyCollection properties) :
            base (properties, createExpression) { }

        /// <summary>
        /// Any other PropertyName yields null. A new expression type needs a case here matching the
        /// name its constructor passes to the base.
        /// </summary>
        private static Expression createExpression(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case Names.DateDiff: return new DateDiffExpression(properties);
                case Names.TimeDiff: return new TimeDiffExpression(properties);
                case Names.Sum: return new Sum(properties);
                default: return null;
            }
        }

        #endregion

        #region Private Classes

        private static class Names
        {
            #region Constants

            public const string DateDiff = "DateDiff";
            public const string TimeDiff = "TimeDiff";
            public const string Sum = "Sum";

            #endregion
        }

        #endregion
    }
}
