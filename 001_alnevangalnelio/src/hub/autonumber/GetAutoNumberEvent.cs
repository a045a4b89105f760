/*
 * Carries a hub request for an auto number as a property-backed event: the auto number definition,
 * a seed and an optional suggested value all live in the event's PropertyCollection, so the event
 * can be rebuilt from its properties alone. The AutoNumber object is also cached in a field. The
 * setter and onPropertiesSet keep that field in step with the nested "AutoNumber" section.
 */
using alnevan.galnelio.autonumber;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.autonumber
{
    public class GetAutoNumberEvent : HubEvent<GetAutoNumberEvent>
    {
        private static class Names
        {
            public const string GetAutoNumberEvent = "GetAutoNumberEvent";
            public const string AutoNumber = "AutoNumber";
            public const string AutoNumberSeed = "AutoNumberSeed";
            public const string SuggestedAutoNumber = "SuggestedAutoNumber";
        }

        /// <summary>
        /// Cached view of the nested "AutoNumber" section. It stays null until the setter runs or a
        /// loaded collection contains that section.
        /// </summary>
        private AutoNumber _autoNumber = null;

        public override string EventName => "GetAutoNumber";

        public GetAutoNumberEvent() : base(Names.GetAutoNumberEvent) { }
        public GetAutoNumberEvent(HubPath hubPath) : base(Names.GetAutoNumberEvent, hubPath) { }
        public GetAutoNumberEvent(PropertyCollection properties) : base(properties) { }

        public AutoNumber AutoNumber() => _autoNumber;
        public GetAutoNumberEvent AutoNumber(AutoNumber autoNumber)
        {
            _autoNumber = autoNumber;
            Properties.Properties(Names.AutoNumber, autoNumber?.Properties);
            return this;
        }

        public string SuggestedAutoNumber() => Properties.String(Names.SuggestedAutoNumber);
        public GetAutoNumberEvent SuggestedAutoNumber(string suggestedAutoNumber)
        {
            Properties.String(Names.SuggestedAutoNumber, suggestedAutoNumber);
            return this;
        }

        public long AutoNumberSeed() => Properties.Long(Names.AutoNumberSeed);
        public GetAutoNumberEvent AutoNumberSeed(long autoNumberSeed)
        {
            Properties.Long(Names.AutoNumberSeed, autoNumberSeed);
            return this;
        }

        /// <summary>
        /// Falls back to an empty string when the event has no hub path, so the label is never
        /// null.
        /// </summary>
        public override string GetEventLabel() => HubPath()?.ToString() ?? "";

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var autoNumberProperties = Properties.Properties(Names.AutoNumber);
            // When the loaded properties have no "AutoNumber" section, the field keeps its current
            // value, which is null for a fresh instance.
            if (autoNumberProperties != null)
            {
                _autoNumber = new AutoNumber(autoNumberProperties);
            }
        }
    }
}
