/*
 * Carries a domain-company check as a hub event. The company id to check and the boolean answer
 * are both kept in the event's property collection under the keys in Names, and each setter
 * returns the event so calls can be chained.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.onboarding
{
    public class CheckForDomainCompanyEvent : HubEvent<CheckForDomainCompanyEvent>
    {
        private static class Names
        {
            public const string CheckForDomainCompanyEvent = "CheckForDomainCompanyEvent";
            public const string CheckCompanyId = "CheckCompanyId";
            public const string IsDomainCompany = "IsDomainCompany";
        }

        public CheckForDomainCompanyEvent() : base(Names.CheckForDomainCompanyEvent) { }
        public CheckForDomainCompanyEvent(HubPath hubPath) : base(Names.CheckForDomainCompanyEvent, hubPath) { }
        public CheckForDomainCompanyEvent(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Replace removes "Event" from the stored name, so the reported event name is
        /// "CheckForDomainCompany".
        /// </summary>
        public override string EventName => Names.CheckForDomainCompanyEvent.Replace("Event", String.Empty);
        public override string GetEventLabel()
        {
            return String.Empty;
        }

        /// <summary>
        /// Passes 0 as the fallback, so an event whose company id was never set reads as 0.
        /// </summary>
        public long CheckCompanyId() => Properties.LongOrDefault(Names.CheckCompanyId, 0).GetValueOrDefault();
        public CheckForDomainCompanyEvent CheckCompanyId(long checkContactId)
        {
            Properties.Long(Names.CheckCompanyId, checkContactId);
            return this;
        }

        public bool IsDomainCompany() => Properties.BoolOrDefault(Names.IsDomainCompany, false).Value;
        public CheckForDomainCompanyEvent IsDomainCompany(bool isDomainContact)
        {
            Properties.Bool(Names.IsDomainCompany, isDomainContact);
            return this;
        }
    }
}
