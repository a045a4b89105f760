/*
 * Abstract base for arithmetic variable definitions that adds three settings to the inherited
 * property collection: a "To" expression, an optional "MaxScale" integer and an
 * EmptyArgumentBehavior. Each getter reads its key, and each setter writes that key and returns
 * the instance so calls can be chained. The generic MathVariable<T> re-declares the common setters
 * with `new`, so a chain started on a concrete subclass keeps returning that subclass.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    #pragma warning disable CS0612
    public abstract class MathVariable : Variable
    {
        protected static class Names
        {
            public const string To = "To";
            public const string MaxScale = "MaxScale";
        }

        [System.ComponentModel.Bindable(true)]
        [ExpressionEditor]
        public string To() => Properties.String(Names.To);
        [System.ComponentModel.Bindable(true)]
        public int? MaxScale() => Properties.IntOrDefault(Names.MaxScale, null);

        public MathVariable To(string to)
        {
            Properties.String("To", to);
            return this;
        }

        public MathVariable MaxScale(int? maxScale)
        {
            Properties.Int("MaxScale", maxScale);
            return this;
        }

        /// <summary>
        /// Falls back to EmptyArgumentBehavior.Default when the key is absent. The enum name is
        /// namespace-qualified because this method has the same name as the type.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public EmptyArgumentBehavior EmptyArgumentBehavior() =>
            Properties.EnumOrDefault<EmptyArgumentBehavior>("EmptyArgumentBehavior", definition.variable.EmptyArgumentBehavior.Default);

        public MathVariable EmptyArgumentBehavior(EmptyArgumentBehavior behavior)
        {
            Properties.Enum("EmptyArgumentBehavior", behavior);
            return this;
        }

        public MathVariable(string name) : base(name)
        {
        }

        public MathVariable(PropertyCollection properties) : base(properties)
        {
        }
    }
    #pragma warning restore CS0612

    /// <summary>
    /// Each `new` member writes the same key as the base member, or calls it, and then returns
    /// `this as T`. That cast gives null if the instance is not a T, so a subclass must pass its
    /// own type. EmptyArgumentBehavior is not re-declared, so its setter still returns
    /// MathVariable.
    /// </summary>
    public abstract class MathVariable<T> : MathVariable where T : MathVariable
    {
        public new T To(string to)
        {
            Properties.String("To", to);
            return this as T;
        }

        public new T MaxScale(int? maxScale) => base.MaxScale(maxScale) as T;

        public new T Name(string name)
        {
            Properties.String("Name", name);
            return this as T;
        }

        public new T Value(string value)
        {
            Properties.String("Value", value);
            return this as T;
        }

        public new T Default(string @default)
        {
            Properties.String("Default", @default);
            return this as T;
        }

        public new T Condition(condition.Condition condition)
        {
            SetCondition(condition);
            return this as T;
        }

        public MathVariable(string name) : base(name)
        {
        }

        public MathVariable(PropertyCollection properties) : base(properties)
        {

        }
    }
}
