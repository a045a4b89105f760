/*
 * Base for assignments that target a named variable. It stores the variable name and routes every
 * OverrideValueWithVariable overload to a single property whose key comes from ValuePropertyName.
 * Subclasses supply Clone, and the generic Clone<T> casts the result.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.assignment
{
    public abstract class VariableAssignment : Assignment, ICloneable
    {
        private static class Names
        {
            public const string Variable = "Variable";
            public const string Value = "Value";
        }

        public abstract object Clone();

        /// <summary>
        /// Overridable key used by all OverrideValueWithVariable overloads. It defaults to "Value".
        /// </summary>
        public virtual string ValuePropertyName
        {
            get => Names.Value;
        }

        [VariableEditor]
        [Bindable(true)]
        public string Variable() => Properties.String(Names.Variable);

        /// <summary>
        /// Returns the base Assignment type, so a chain continues with Assignment members rather
        /// than those of the subclass.
        /// </summary>
        public Assignment Variable(string variable)
        {
            Properties.String(Names.Variable, variable);
            return this;
        }

        //One of the "Required" constructors
        public VariableAssignment(string name) : base(name)
        {
        }

        //One of the "Required" constructors
        public VariableAssignment(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Uses an "as" cast, so asking for a type the clone is not yields null rather than an
        /// exception.
        /// </summary>
        public T Clone<T>() where T : VariableAssignment => Clone() as T;

        public virtual void OverrideValueWithVariable(string variableValue) => Properties.String(ValuePropertyName, variableValue);

        public virtual void OverrideValueWithVariable(decimal? variableValue) => Properties.Decimal(ValuePropertyName, variableValue);

        /// <summary>
        /// With dateOnly true, the value is written through Properties.Date and the method returns
        /// early. Otherwise it is written through Properties.DateTime.
        /// </summary>
        public virtual void OverrideValueWithVariable(System.DateTime? variableValue, bool dateOnly = false)
        {
            if (dateOnly)
            {
                Properties.Date(ValuePropertyName, variableValue);
                return;
            }
            Properties.DateTime(ValuePropertyName, variableValue);
        }

        public virtual void OverrideValueWithVariable(long? variableValue) => Properties.Long(ValuePropertyName, variableValue);

        public virtual void OverrideValueWithVariable(bool? variableValue) => Properties.Bool(ValuePropertyName, variableValue);
    }
}
