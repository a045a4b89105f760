/*
 * Re-declares the shared setters so they return the concrete directive type T, keeping the
 * subclass's own methods available in chained calls.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    public abstract class Directive<T>
        : Directive
        where T : Directive
    {
        public Directive(string name)
            : base(name)
        {
        }

        public Directive(PropertyCollection properties)
            : base(properties)
        {
        }

        new public T Disabled(bool disabled)
        {
            // Relies on each subclass passing itself as T, as ConnectDirective and CostDirective
            // do; with any other T, the as cast yields null.
            return base.Disabled(disabled) as T;
        }

        new public T Label(string label)
        {
            return base.Label(label) as T;
        }

        new public T Name(string name)
        {
            return base.Name(name) as T;
        }

        new public T Scope(DirectiveScope scope)
        {
            return base.Scope(scope) as T;
        }

        /// <summary>
        /// Adds a chainable condition setter that delegates to SetCondition, which replaces any
        /// earlier condition.
        /// </summary>
        public T Condition(Condition condition)
        {
            SetCondition(condition);
            return this as T;
        }
    }
}
