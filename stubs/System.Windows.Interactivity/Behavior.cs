// Stand-in for System.Windows.Interactivity's Behavior and Behavior<T>: only the members kBuilder's
// behaviours override and call. Attach keeps the element and calls OnAttached; Detach calls
// OnDetaching and lets it go.
using System;

namespace System.Windows.Interactivity
{
    public abstract class Behavior : Freezable
    {
        private readonly Type _associatedType;
        private DependencyObject _associatedObject;

        protected Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        protected DependencyObject AssociatedObjectBase => _associatedObject;

        /// <summary>
        /// Checks only the element's type, so a second element simply replaces the first, whereas
        /// System.Windows.Interactivity throws when a behaviour already attached is attached to
        /// another element.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException($"{GetType().Name} can only be attached to a {_associatedType.Name}.");
            }
            _associatedObject = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            _associatedObject = null;
        }

        protected virtual void OnAttached()
        {
            WritePreamble();
        }

        protected virtual void OnDetaching()
        {
            WritePreamble();
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior()
            : base(typeof(T))
        {
        }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }
}
