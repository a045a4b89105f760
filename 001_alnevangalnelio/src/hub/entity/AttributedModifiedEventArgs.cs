using System;

namespace alnevan.galnelio.hub.entity
{
    public class AttributedModifiedEventArgs : EventArgs
    {
        /// <summary>
        /// The entity raising this particular event, which changes at each step up the chain.
        /// </summary>
        public EntityData Notifier { get; protected set; } // Points to the EntityData that originated the event.
        /// <summary>
        /// The entity first modified; it stays the same across the whole chain.
        /// </summary>
        public EntityData Owner { get; protected set; } // Points that the original object that has ben modified.
        public AttributedModifiedEventArgs Previous { get; protected set; } // Points to the previosu frame generatin this event.
        /// <summary>
        /// Dotted path from Notifier down to the changed attribute, for example
        /// "Parent.Child.Name".
        /// </summary>
        public string Path { get; protected set; } // The path from the owning EntityData to this event.
        public AttributedModifiedSuppressOptions SuppressOptions { get; protected set; }

        public bool IsOptionSuppressed(AttributedModifiedSuppressOptions option) { return option == (SuppressOptions & option); }
        public AttributedModifiedEventArgs(EntityData notifier, EntityData owner, AttributedModifiedEventArgs previous, string name, AttributedModifiedSuppressOptions? supressOptions = null)
        {
            Notifier = notifier;
            Previous = previous;
            Owner = owner;
            Path = name;
            // A null option becomes None, which suppresses nothing.
            SuppressOptions = supressOptions.GetValueOrDefault();
        }
    }
}
