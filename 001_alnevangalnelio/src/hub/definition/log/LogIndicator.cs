/*
 * Defines log indicators as property-backed objects, with a factory that builds the concrete
 * indicator from a stored collection's property name. The non-generic base keeps Name and
 * IsDisabled as stored values. It keeps the condition in a cached ConditionCollection over the
 * "Condition" sub-collection, which onPropertiesSet rebuilds. The generic layer adds fluent
 * setters that return the concrete subclass, so calls chain as new
 * BarIndicator().Name(...).IsDisabled(...).
 */
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.log
{
    /// <summary>
    /// History Log Indicator set.
    /// </summary>
    /// Indicator={
    ///     [Bar] Bar={
    ///         Name=(string){}
    ///         Condition=(string){}
    ///         IsDisabled=(bool){}
    ///     },
    /// }
    /// <example>
    ///Indicator = (string){
    ///    Bar  = (string) {
    ///        Name = (string) {...},
    ///        Condition = (string) {...},
    ///        IsDisabled=(string){...},
    ///    },
    /// }
    /// </example>
    public static class LogIndicatorFactory
    {
        public static LogIndicator Create(PropertyCollection properties)
        {
            // Only "Bar" is recognised; any other name returns null, so callers must handle a null
            // indicator.
            if (properties.PropertyName == "Bar")
                return new BarIndicator(properties);

            return null;
        }
    }


    public abstract class LogIndicator<T> : LogIndicator where T : LogIndicator
    {
        protected LogIndicator(string name) : base(name)
        {
        }
        protected LogIndicator(PropertyCollection properties) : base(properties)
        {

        }

        /// <summary>
        /// The 'as T' cast returns this typed as the subclass given as the generic argument, and
        /// yields null if the object is not a T.
        /// </summary>
        public T Condition(Condition condition) { SetCondition(condition); return this as T; }
        public T IsDisabled(bool isDisabled) { Properties.Bool("IsDisabled", isDisabled); return this as T; }
        public T Name(string name) { Properties.String("Name", name); return this as T; }
    }

    public abstract class LogIndicator : Propertied
    {
        ConditionCollection _conditions;

        protected LogIndicator(string name) : base(name) { }
        protected LogIndicator(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public Condition Condition() { return _conditions?.FirstOrDefault(); }
        /// <summary>
        /// Passes false as the default to BoolOrDefault, so an indicator with no stored IsDisabled
        /// value reads false.
        /// </summary>
        [Bindable(true)]
        public bool IsDisabled() { return Properties.BoolOrDefault("IsDisabled", false).Value; }
        [Bindable(true)]
        public string Name() { return Properties.String("Name"); }

        /// <summary>
        /// Holds at most one condition: the collection is cleared first, then the new one is added.
        /// A null argument leaves any existing collection empty, and the collection is created only
        /// once a non-null condition arrives.
        /// </summary>
        public void SetCondition(Condition condition)
        {
            _conditions?.Clear();
            if (condition != null)
            {
                if (_conditions == null)
                    _conditions = new ConditionCollection(Properties.New("Condition"));

                _conditions.Add(condition);
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conditionProperties = Properties.Properties("Condition");
            if (conditionProperties != null)
                _conditions = new ConditionCollection(conditionProperties);
        }
    }
}
