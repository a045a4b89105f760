/*
 * Carries a domain-contact check as a hub event. The contact id and the boolean result live in the
 * property collection under the Names keys, and each setter returns the same event for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.onboarding
{
    public class CheckForDomainContactEvent : HubEvent<CheckForDomainContactEvent>
    {
        private static class Names
        {
            public const string CheckForDomainContactEvent = "CheckForDomainContactEvent";
            public const string CheckContactId = "CheckContactId";
            public const string IsDomainContact = "IsDomainContact";
        }

        public CheckForDomainContactEvent() : base(Names.CheckForDomainContactEvent) { }
        public CheckForDomainContactEvent(HubPath hubPath) : base(Names.CheckForDomainContactEvent, hubPath) { }
        public CheckForDomainContactEvent(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Removing "Event" from the stored name leaves "CheckForDomainContact" as the event name.
        /// </summary>
        public override string EventName => Names.CheckForDomainContactEvent.Replace("Event", String.Empty);
        public override string GetEventLabel()
        {
            return String.Empty;
        }

        public long CheckContactId() => Properties.LongOrDefault(Names.CheckContactId, 0).GetValueOrDefault();
        public CheckForDomainContactEvent CheckContactId(long checkContactId)
        {
            Properties.Long(Names.CheckContactId, checkContactId);
            return this;
        }

        /// <summary>
        /// Passes false as the fallback, so the answer reads false until a setter has stored one.
        /// </summary>
        public bool IsDomainContact() => Properties.BoolOrDefault(Names.IsDomainContact, false).Value;
        public CheckForDomainContactEvent IsDomainContact(bool isDomainContact)
        {
            Properties.Bool(Names.IsDomainContact, isDomainContact);
            return this;
        }
    }
}
