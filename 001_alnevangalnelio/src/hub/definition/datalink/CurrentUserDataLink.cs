/*
 * Describes a data link whose only own setting is the To path, stored as a string property. The
 * parameterless constructor gives it the name CurrentUser, the same string the collection factory
 * matches to rebuild it.
 */
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class CurrentUserDataLink : DataLink
    {
        protected static class Names
        {
            public const string CurrentUser = "CurrentUser";
            public const string To = "To";
        }

        [Bindable(true)]
        [PathEditor]
        public string To() { return Properties.String(Names.To); }
        public CurrentUserDataLink To(string to) { Properties.String(Names.To, to); return this; }

        public CurrentUserDataLink()
            : base("CurrentUser")
        {
        }

        public CurrentUserDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
