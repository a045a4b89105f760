/*
 * Internal settings block of an IterateItem, stored under the key _Internal and holding a list of
 * attribute names under SuppressAttributeNotifications.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using property;

    using System.Collections.Generic;
    using System.ComponentModel;
    using collection;
    using definition.directive;
    using resourcebuilder;

    public class IterateItemInternal : Propertied
    {
        /// <summary>
        /// Public so IterateItem can use the _Internal key when storing and restoring this block.
        /// </summary>
        public static class Names
        {
            public const string Internal = "_Internal";
            public const string SuppressAttributeNotifications = "SuppressAttributeNotifications";
        }

        public IterateItemInternal() : base(Names.Internal)
        {
        }

        public IterateItemInternal(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public IEnumerable<string> SuppressAttributeNotifications()
        {
            // The same false argument is passed in the getter and the setter, so keep the two in
            // step.
            return Properties.Strings(Names.SuppressAttributeNotifications, false);
        }

        public IterateItemInternal SuppressAttributeNotifications(IEnumerable<string> attributeNames)
        {
            Properties.Strings(Names.SuppressAttributeNotifications, attributeNames, false);
            return this;
        }
    }
}
