/*
 * Hub event that carries a request id, the current partition id and an invitation template. The
 * template is held twice: as a PartitionInvitationTemplate object for direct reads, and as a
 * nested property set so it travels with the event's properties. The properties constructor
 * rebuilds the object from that nested set, and the template setter writes both, so the two copies
 * stay in step only when the template is changed through that setter.
 */
using System;
using alnevan.galnelio.onboarding;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.onboarding
{
    public class GetInvitationTemplateEvent : HubEvent<GetInvitationTemplateEvent>
    {
        private static class Names
        {
            public const string GetInvitationTemplateEvent = "GetInvitationTemplateEvent";

            public const string Id = "Id";
            public const string CurrentPartitionId = "CurrentPartitionId";

            public const string PartitionInvitationTemplate = "PartitionInvitationTemplate";
        }

        /// <summary>
        /// Stays null after the parameterless and HubPath constructors until the setter runs, so
        /// the getter returns null there.
        /// </summary>
        protected PartitionInvitationTemplate _partitionInvitationTemplate;

        public GetInvitationTemplateEvent() : base(Names.GetInvitationTemplateEvent) { }
        public GetInvitationTemplateEvent(HubPath hubPath) : base(Names.GetInvitationTemplateEvent, hubPath) { }
        public GetInvitationTemplateEvent(PropertyCollection properties) : base(properties)
        {
            // The null-conditional lets a null collection through, and when there is no nested set
            // the template object is left unset.
            var tempTemplateProps = properties?.Properties(Names.PartitionInvitationTemplate);
            if (tempTemplateProps != null)
            {
                _partitionInvitationTemplate = new PartitionInvitationTemplate(tempTemplateProps);
            }
        }

        public override string EventName => Names.GetInvitationTemplateEvent.Replace("Event", String.Empty);

        public override string GetEventLabel()
        {
            return String.Empty;
        }

        public long Id() => Properties.LongOrDefault(Names.Id, 0).GetValueOrDefault();
        public GetInvitationTemplateEvent Id(long id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public long CurrentPartitionId() => Properties.LongOrDefault(Names.CurrentPartitionId, 0).GetValueOrDefault();
        public GetInvitationTemplateEvent CurrentPartitionId(long currentPartitionId)
        {
            Properties.Long(Names.CurrentPartitionId, currentPartitionId);
            return this;
        }

        public PartitionInvitationTemplate PartitionInvitationTemplate() => _partitionInvitationTemplate;

        public GetInvitationTemplateEvent PartitionInvitationTemplate(PartitionInvitationTemplate partitionInvitationTemplate)
        {
            _partitionInvitationTemplate = partitionInvitationTemplate;
            Properties.Properties(Names.PartitionInvitationTemplate, partitionInvitationTemplate?.Properties);
            return this;
        }

    }
}
