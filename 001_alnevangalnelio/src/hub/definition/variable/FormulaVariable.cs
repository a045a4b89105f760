using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// A variable that finds the value from a formula.
    /// </summary>
    /// <ingroup>Framework</ingroup>
    [Bindable(true)]
    public class FormulaVariable : Variable
    {
        /// <summary>
        /// Stays null until an Expression is set or found in the loaded bag.
        /// </summary>
        private FormulaVariableExpression _expression;

        /// <summary>
        /// Formula is the default name used by the parameterless constructor.
        /// </summary>
        public static class Names
        {
            public const string Formula = "Formula";
        }

        /// <summary>
        /// Gets the expression object defining the formula that should be executed.
        /// </summary>
        /// <returns>the formula</returns>
        [Bindable(true)]
        public FormulaVariableExpression Expression() => _expression;

        /// <summary>
        /// Sets the expression object defining the formula that should be executed.
        /// </summary>
        /// <param name="expression">the new formula statement object.</param>
        /// <returns>this</returns>
        public FormulaVariable Expression(FormulaVariableExpression expression)
        {
            _expression = expression;
            // The field and the stored Expression bag are set together; null removes the stored
            // expression.
            Properties.Properties("Expression", (expression == null) ? null : expression.Properties);
            return this;
        }

        /// <summary>
        /// Creates an instance of the Formula Variable.
        /// </summary>
        public FormulaVariable()
            : base("Formula")
        { }

        /// <summary>
        /// Creates an instance of the Formula Variable.
        /// </summary>
        /// <param name="name">The name</param>
        public FormulaVariable(string name)
            : base(name)
        { }

        /// <summary>
        /// Creates an instance of the Formula Variable.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public FormulaVariable(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Restores the expression when a bag is loaded. When the bag has no Expression child, the
        /// field keeps its previous value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var expressionProperties = Properties.Properties("Expression");
            if (expressionProperties != null)
                _expression = new FormulaVariableExpression(expressionProperties);
        }
    }
}
