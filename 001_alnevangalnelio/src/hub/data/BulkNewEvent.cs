/*
 * Hub event named BulkNew that batches NewEvent instances in an ordered collection stored under
 * the NewEvents child. The collection is created on the first add and read as an empty sequence
 * until then. onPropertiesSet rebuilds it from stored properties, and the event label is always an
 * empty string.
 */
namespace alnevan.galnelio.hub.data
{
    using System.Collections.Generic;
    using property;

    using collection;

    public class BulkNewEvent : HubEvent<BulkNewEvent>
    {
        private PropertiedCollection<NewEvent> _newEvents;

        private static class Names
        {
            public const string BulkNewEvent = "BulkNewEvent";
            public const string NewEvents = "NewEvents";
        }

        public BulkNewEvent() : base(Names.BulkNewEvent)
        {
        }

        public BulkNewEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string EventName
        {
            // The event name BulkNew differs from the collection name BulkNewEvent given to the
            // base constructor.
            get { return "BulkNew"; }
        }

        public BulkNewEvent NewEvent(NewEvent newEvent)
        {
            createNewEvents();
            _newEvents.Add(newEvent);
            return this;
        }

        public IOrdered<NewEvent> NewEvents()
        {
            var c = _newEvents;
            return c == null ? OrderedHelper<NewEvent>.Empty : c;
        }

        public BulkNewEvent NewEvents(IEnumerable<NewEvent> newEvents)
        {
            // The collection is created even when the given sequence is empty.
            createNewEvents();
            _newEvents.AddRange(newEvents);
            return this;
        }

        private void createNewEvents()
        {
            if (_newEvents == null)
            {
                _newEvents = new PropertiedCollection<NewEvent>(Properties.New(Names.NewEvents));
            }
        }

        public override string GetEventLabel()
        {
            return "";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            _newEvents = Properties.Properties(Names.NewEvents)?.ToPropertiedCollection<NewEvent>();
        }
    }
}
