/*
 * Defines a type condition named Expression that stores one expression string under the key
 * Expression, with a setter that returns the instance for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class ExpressionCondition : TypeCondition<ExpressionCondition>
    {
        public string Expression()
        {
            return Properties.String("Expression");
        }

        public ExpressionCondition Expression(string expression)
        {
            Properties.String("Expression", expression);
            return this;
        }

        public ExpressionCondition() : base("Expression")
        {
        }

        public ExpressionCondition(PropertyCollection properties) : base(properties)
        {
        }
    }

}
