/*
 * Groups the five worksheet events New, Load, Modified, Persist and Reset. Each one is stored as a
 * nested property collection under the key of its accessor name and cached as an
 * EmbeddedWorksheetEvent. onPropertiesSet rebuilds the cached events from whichever keys are
 * present. GetDirectiveContainers returns the events that are set as one list of directive
 * containers.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetEvents : property.Propertied, IDirectiveContainerEnumerable
    {
        private EmbeddedWorksheetEvent _newEvent;
        private EmbeddedWorksheetEvent _loadEvent;
        private EmbeddedWorksheetEvent _modifiedEvent;
        private EmbeddedWorksheetEvent _persistEvent;
        private EmbeddedWorksheetEvent _resetEvent;

        public EmbeddedWorksheetEvents() : base("Events") { }

        public EmbeddedWorksheetEvents(property.PropertyCollection properties) : base(properties) { }

        public EmbeddedWorksheetEvent New()
        {
            return _newEvent;
        }

        /// <summary>
        /// Each setter writes the event's properties before caching it, and passing null caches
        /// null for that slot.
        /// </summary>
        public EmbeddedWorksheetEvents New(EmbeddedWorksheetEvent newEvent)
        {
            Properties.Properties(nameof(New), newEvent?.Properties);
            _newEvent = newEvent;
            return this;
        }

        public EmbeddedWorksheetEvent Load()
        {
            return _loadEvent;
        }

        public EmbeddedWorksheetEvents Load(EmbeddedWorksheetEvent loadEvent)
        {
            Properties.Properties(nameof(Load), loadEvent?.Properties);
            _loadEvent = loadEvent;
            return this;
        }

        public EmbeddedWorksheetEvent Modified()
        {
            return _modifiedEvent;
        }

        public EmbeddedWorksheetEvents Modified(EmbeddedWorksheetEvent modifiedEvent)
        {
            Properties.Properties(nameof(Modified), modifiedEvent?.Properties);
            _modifiedEvent = modifiedEvent;
            return this;
        }

        public EmbeddedWorksheetEvent Persist()
        {
            return _persistEvent;
        }

        public EmbeddedWorksheetEvents Persist(EmbeddedWorksheetEvent persistEvent)
        {
            Properties.Properties(nameof(Persist), persistEvent?.Properties);
            _persistEvent = persistEvent;
            return this;
        }

        public EmbeddedWorksheetEvent Reset()
        {
            return _resetEvent;
        }

        public EmbeddedWorksheetEvents Reset(EmbeddedWorksheetEvent resetEvent)
        {
            Properties.Properties(nameof(Reset), resetEvent?.Properties);
            _resetEvent = resetEvent;
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing key leaves the cached event unchanged, so a slot set earlier survives a
            // reload whose properties lack it.
            property.PropertyCollection properties = Properties.Properties(nameof(New));
            if (properties != null)
            {
                _newEvent = new EmbeddedWorksheetEvent(properties);
            }

            properties = Properties.Properties(nameof(Load));
            if (properties != null)
            {
                _loadEvent = new EmbeddedWorksheetEvent(properties);
            }

            properties = Properties.Properties(nameof(Modified));
            if (properties != null)
            {
                _modifiedEvent = new EmbeddedWorksheetEvent(properties);
            }

            properties = Properties.Properties(nameof(Persist));
            if (properties != null)
            {
                _persistEvent = new EmbeddedWorksheetEvent(properties);
            }

            properties = Properties.Properties(nameof(Reset));
            if (properties != null)
            {
                _resetEvent = new EmbeddedWorksheetEvent(properties);
            }
        }

        #region IDirectiveContainerEnumerable Implementation

        /// <summary>
        /// Cache for GetDirectiveContainers; it stays null until the first call builds it.
        /// </summary>
        private List<IDirectiveContainer> _directiveContainers;

        /// <summary>
        /// The list is built once, on the first call, and then reused. Events assigned or loaded
        /// after that call do not appear in it, so call this only after all events are set.
        /// </summary>
        public IEnumerable<IDirectiveContainer> GetDirectiveContainers()
        {
            populateDirectiveContainerList();
            return _directiveContainers;
        }

        private void populateDirectiveContainerList()
        {
            // The list order is fixed as New, Load, Modified, Persist, Reset, with unset slots
            // skipped. For example, with only Load and Reset set, the result is [Load, Reset].
            if (_directiveContainers == null)
            {
                _directiveContainers = new List<IDirectiveContainer>();

                if (shouldPopulateDirectiveContainerList())
                {
                    addDirectiveContainer(_newEvent);
                    addDirectiveContainer(_loadEvent);
                    addDirectiveContainer(_modifiedEvent);
                    addDirectiveContainer(_persistEvent);
                    addDirectiveContainer(_resetEvent);
                }
            }
        }

        /// <summary>
        /// When no slot is set, the list stays empty but non-null, and later calls return that same
        /// empty list.
        /// </summary>
        private bool shouldPopulateDirectiveContainerList()
        {
            return (_newEvent != null) ||
                   (_loadEvent != null) ||
                   (_modifiedEvent != null) ||
                   (_persistEvent != null) ||
                   (_resetEvent != null);
        }

        /// <summary>
        /// Null slots are skipped, so the list holds only events that exist.
        /// </summary>
        private void addDirectiveContainer(IDirectiveContainer directiveContainer)
        {
            if (directiveContainer != null)
            {
                _directiveContainers.Add(directiveContainer);
            }
        }

        #endregion
    }
}
