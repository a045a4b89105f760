/*
 * Models a user-event log directive with two string settings, Action and ContactId, read and
 * written directly in the base Properties store. There is no nested state, so onPropertiesSet only
 * defers to the base.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class LogUserEventDirective
        : Directive, IBuild
    {
        public LogUserEventDirective()
            : base(Names.LogUserEvent)
        {
        }

        public LogUserEventDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public string Action()
        {
            return (Properties.String("Action"));
        }

        public LogUserEventDirective Action(string action)
        {
            Properties.String("Action", action);
            return (this);
        }

        [Bindable(true)]
        public string ContactId()
        {
            return (Properties.String("ContactId"));
        }

        public LogUserEventDirective ContactId(string contactId)
        {
            Properties.String("ContactId", contactId);
            return (this);
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        /// <summary>
        /// Explicit IBuild member with an empty body, because there is no lazily created collection
        /// to prepare.
        /// </summary>
        void IBuild.Prepare()
        {
        }

        internal static class Names
        {
            public const string LogUserEvent = "LogUserEvent";
        }
    }
}
