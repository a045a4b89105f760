/*
 * Describes an account-status-event directive through three string settings: actors and the two
 * account-event choices. They are kept in the directive's property collection under keys from the
 * private Names class. Each getter returns Properties.String for its key, and each setter writes
 * that key and returns the directive for chaining. The parameterless constructor starts a new
 * directive named "AccountStatusEvent"; the other wraps an existing collection.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AccountStatusEventDirective : Directive
    {
        /// <summary>
        /// The ActorsEditor attribute gives Everyone as the default actor for this setting.
        /// </summary>
        [Bindable(true)]
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        public string Actors()
        {
            return Properties.String(Names.Actors);
        }

        public AccountStatusEventDirective Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }

        [Bindable(true)]
        public string HasAccountEvent()
        {
            return Properties.String(Names.HasAccountEvent);
        }

        public AccountStatusEventDirective HasAccountEvent(string hasAccountEvent)
        {
            Properties.String(Names.HasAccountEvent, hasAccountEvent);
            return this;
        }

        [Bindable(true)]
        public string NoAccountEvent()
        {
            return Properties.String(Names.NoAccountEvent);
        }

        public AccountStatusEventDirective NoAccountEvent(string noAccountEvent)
        {
            Properties.String(Names.NoAccountEvent, noAccountEvent);
            return this;
        }

        public AccountStatusEventDirective(): base(Names.AccountStatusEvent)
        {

        }
        public AccountStatusEventDirective(PropertyCollection properties) : base(properties)
        {

        }
        private static class Names
        {
            public const string AccountStatusEvent = "AccountStatusEvent";
            public const string Actors = "Actors";
            public const string HasAccountEvent = "HasAccountEvent";
            public const string NoAccountEvent = "NoAccountEvent";
        }
    }
}
