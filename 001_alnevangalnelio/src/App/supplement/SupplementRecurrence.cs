/*
 * Defines the concrete recurrence changes and their collection. AddRecurrence also exposes the
 * recurrences it adds, wrapping its own property collection as a list of App.recurrence.Recurrence
 * after the base restores the internal part. CopyRecurrence adds nothing beyond its name.
 * SupplementRecurrenceCollection builds each item through Recurrence.Create.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class AddRecurrence : Recurrence
    {
        /// <summary>
        /// Has no initializer, so Recurrences returns null rather than an empty list until
        /// onPropertiesSet runs.
        /// </summary>
        private PropertiedCollection<alnevan.galnelio.App.recurrence.Recurrence> _recurrences;
        public IOrdered<alnevan.galnelio.App.recurrence.Recurrence> Recurrences()
        {
            return _recurrences;
        }

        public AddRecurrence() : base("Add") { }
        public AddRecurrence(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            // Runs the base first so the cached internal part is restored before the recurrences
            // are wrapped.
            base.onPropertiesSet();
            // Uses the constructor without a factory, unlike the other collections here, and wraps
            // the whole Properties rather than a named child.
            _recurrences = new PropertiedCollection<alnevan.galnelio.App.recurrence.Recurrence>(Properties);
        }
    }

    public class CopyRecurrence : Recurrence
    {
        public CopyRecurrence() : base("Copy") { }
        public CopyRecurrence(PropertyCollection properties) : base(properties) { }
    }

    /// <summary>
    /// Ordered collection of recurrence changes, where Recurrence.Create chooses each item's
    /// subclass by the child's name.
    /// </summary>
    public class SupplementRecurrenceCollection : PropertiedCollection<Recurrence>
    {
        public SupplementRecurrenceCollection(String collectionName) : base(collectionName, Recurrence.Create) { }
        public SupplementRecurrenceCollection(PropertyCollection properties) : base(properties, Recurrence.Create) { }
    }
}
