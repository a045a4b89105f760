/*
 * GetLookupEvent is a hub event, with the event name "GetLookup", that carries a string of lookup
 * list names and a collection of LookupList objects. The collection is cached in a field. It is
 * created on the first add under the LookupLists key, and it is rebuilt from that key in
 * onPropertiesSet, so an event built from stored properties exposes its lists again.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.lookup
{
    public class GetLookupEvent : HubEvent<GetLookupEvent>
    {
        public override string EventName { get { return "GetLookup"; } }
        private static class Names
        {
            public const string GetLookupEvent = "GetLookupEvent";
            public const string LookupLists = "LookupLists";
            public const string LookupListNames = "LookupListNames";
        }

        /// <summary>
        /// Stays null until the first LookupList call, or until onPropertiesSet finds a LookupLists
        /// section.
        /// </summary>
        LookupListCollection _lookupLists;

        public IOrdered<LookupList> LookupLists()
        {
            // Callers always get an ordered sequence: the shared empty one when no list has been
            // added or loaded.
            return _lookupLists ?? OrderedHelper<LookupList>.Empty;
        }

        public GetLookupEvent LookupList(LookupList lookupList)
        {
            if (_lookupLists == null)
            {
                // Backed by Properties.New under the same LookupLists key that onPropertiesSet
                // reads, so added lists can be found again from the properties.
                _lookupLists = new LookupListCollection(Properties.New(Names.LookupLists));
            }
            _lookupLists.Add(lookupList);

            return this;
        }

        public string LookupListNames()
        {
            return Properties.String(Names.LookupListNames);
        }

        public GetLookupEvent LookupListNames(string lookupListNames)
        {
            Properties.String(Names.LookupListNames, lookupListNames);

            return this;
        }

        public GetLookupEvent() : base(Names.GetLookupEvent)
        {
        }

        public GetLookupEvent(HubPath hubPath) : base(Names.GetLookupEvent, hubPath)
        {
        }

        public GetLookupEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            // The label is the app name, or an empty string when that is null.
            return this.AppName() ?? "";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection properties = this.Properties.Properties(Names.LookupLists);
            // When the section is absent, the field keeps its current value, which is null for a
            // freshly built event.
            if (properties != null)
            {
                _lookupLists = new LookupListCollection(properties);
            }
        }

    }
}
