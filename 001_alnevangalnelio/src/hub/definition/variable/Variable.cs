/*
 * Root of the variable definitions: each variable is a Propertied object whose settings live in
 * its property collection under string keys. Variable provides Name, Value, Default, VariableScope
 * and a single Condition, the last held in a ConditionCollection mirrored as a nested "Condition"
 * collection. Variable<T> re-declares the setters with `new` so they return the concrete subclass.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.definition.variable
{
    public abstract class Variable : Propertied
    {
        /// <summary>
        /// Created lazily by SetCondition or rebuilt by onPropertiesSet; it stays null for a
        /// variable that never had a condition.
        /// </summary>
        private ConditionCollection _conditions;

        /// <summary>
        /// Protected so subclasses can reuse it; a subclass can hide it with its own Names class,
        /// as ReplaceVariable does.
        /// </summary>
        protected static class Names
        {
            public const string Name = "Name";
            public const string Condition = "Condition";
            public const string Value = "Value";
            public const string Default = "Default";
        }

        [System.ComponentModel.Bindable(true)]
        public string Name() => Properties.String("Name");
        [System.ComponentModel.Bindable(true)]
        [alnevan.galnelio.resourcebuilder.attribute.ExpressionEditor]
        public string Value() => Properties.String("Value");
        [System.ComponentModel.Bindable(true)]
        public string Default() => Properties.String("Default");

        public Variable Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public Variable Value(string value)
        {
            Properties.String("Value", value);
            return this;
        }

        public Variable Default(string @default)
        {
            Properties.String("Default", @default);
            return this;
        }

        /// <summary>
        /// Falls back to VariableScope.Default. The type name is namespace-qualified because this
        /// method is also called VariableScope.
        /// </summary>
        public VariableScope VariableScope() =>
            Properties.EnumOrDefault<VariableScope>("VariableScope", definition.variable.VariableScope.Default);

        public Variable VariableScope(VariableScope variableScope)
        {
            Properties.Enum("VariableScope", variableScope);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public Condition Condition()
        {
            // Returns only the first condition, or null when no collection exists or the
            // collection is empty.
            return _conditions?.FirstOrDefault();
        }

        public Variable Condition(Condition condition)
        {
            SetCondition(condition);
            return this;
        }

        public void SetCondition(Condition condition)
        {
            // Creates the backing collection over a new nested "Condition" entry on first use and
            // clears it on later calls. This makes SetCondition(x) replace rather than append, and
            // passing null leaves the collection empty.
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New("Condition"));
            }
            else
            {
                _conditions.Clear();
            }

            if (condition != null)
            {
                _conditions.Add(condition);
            }
        }

        public Variable(string name) : base(name)
        {

        }

        public Variable(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// Returns false here; StringVariable overrides it to return true.
        /// </summary>
        public virtual bool IsStringValue() => false;

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // Rebuilds _conditions from a stored "Condition" collection after the base hook runs;
            // without one, the cache is left unchanged.
            var props = Properties.Properties("Condition");
            if (props != null)
            {
                _conditions = new ConditionCollection(props);
            }
        }
    }

    /// <summary>
    /// Each setter writes the same key as its Variable counterpart and returns `this as T`, so T
    /// must be the concrete class itself or the result is null. Because these members hide rather
    /// than override, a call through a Variable-typed reference returns Variable instead.
    /// </summary>
    public abstract class Variable<T> : Variable where T : Variable
    {
        public Variable(string name) : base(name)
        {

        }

        public Variable(PropertyCollection properties) : base(properties)
        {

        }

        public new T Value(string value)
        {
            Properties.String("Value", value);
            return this as T;
        }

        public new T Name(string name)
        {
            Properties.String("Name", name);
            return this as T;
        }

        public new T VariableScope(VariableScope variableScope)
        {
            Properties.Enum("VariableScope", variableScope);
            return this as T;
        }

        public new T Default(string @default)
        {
            Properties.String("Default", @default);
            return this as T;
        }

        public new T Condition(Condition condition)
        {
            SetCondition(condition);
            return this as T;
        }
    }
}
