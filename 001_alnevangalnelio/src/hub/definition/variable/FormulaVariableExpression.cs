using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System.ComponentModel;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    /// <summary>
    /// A Statement that is to be evaluated by another service using a language which is not XML such as JavaScript.
    /// </summary>
    [Bindable(true)]
    public class FormulaVariableExpression : Propertied
    {
        /// <summary>
        /// Holds the name passed to the base constructor, which matches the key under which
        /// FormulaVariable stores this object.
        /// </summary>
        public static class Names
        {
            public const string Expression = "Expression";
        }

        /// <summary>
        /// Creates an instance of the Expression Item.
        /// </summary>
        public FormulaVariableExpression()
            : base("Expression")
        { }

        /// <summary>
        /// Creates an instance of the Expression Item.
        /// </summary>
        /// <param name="properties">The properties that this object should contain.</param>
        public FormulaVariableExpression(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Gets the formula that should be expressed.
        /// </summary>
        /// <returns>an Expression object containing a string of script</returns>
        [Bindable(true)]
        public string Body() => Properties.String("Body");

        /// <summary>
        /// Overrides the exppresionn body that formula variable should return.
        /// </summary>
        /// <param name="body">A new formula body</param>
        /// <returns>this</returns>
        public FormulaVariableExpression Body(string body)
        {
            // The body is kept as raw script text and is not checked here.
            Properties.String("Body", body);
            return this;
        }

        /// <summary>
        /// Indicates the type of value to return in case if expression is invalid or other issue prevent expression as been evaluated.
        /// </summary>
        [Bindable(true)]
        public EmptyArgumentBehavior EmptyArgumentBehavior() => Properties.EnumOrDefault<EmptyArgumentBehavior>("EmptyArgumentBehavior", variable.EmptyArgumentBehavior.Default);

        /// <summary>
        /// Indicates the type of value to return in case if expression is invalid or other issue prevent expression as been evaluated.
        /// </summary>
        /// <param name="behavior">Empty argument behavior</param>
        /// <returns>this</returns>
        public FormulaVariableExpression EmptyArgumentBehavior(EmptyArgumentBehavior behavior)
        {
            // When this is unset, the getter returns EmptyArgumentBehavior.Default.
            Properties.Enum("EmptyArgumentBehavior", behavior);
            return this;
        }

        /// <summary>
        /// Gets the expression engine that should be used to execute this formula. 
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public ExpressionEngineType Engine() => Properties.EnumOrDefault("Engine", ExpressionEngineType.Default);

        /// <summary>
        /// Overrides the expression engine that should be used to execute this formula.
        /// </summary>
        /// <param name="engineType">the expression formula to use.</param>
        /// <returns>this</returns>
        public FormulaVariableExpression Engine(ExpressionEngineType engineType)
        {
            // When this is unset, the getter returns ExpressionEngineType.Default.
            Properties.Enum("Engine", engineType);
            return this;
        }
    }
}
