/*
 * Aggregates a step history as two ordered child collections, events and flows, stored as nested
 * property groups under the Events and Flows keys. Each collection is created on its first add, so
 * an empty history carries neither key, and readers get an empty ordered set instead of null. When
 * properties are loaded, onPropertiesSet rebuilds both typed collections from whatever nested
 * groups are present.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi.domain.history
{
    public class StepHistoryInfo : Propertied
    {
        /// <summary>
        /// Null until the first event is added or an Events group is loaded; the same holds for
        /// _flows and Flows.
        /// </summary>
        private PropertiedCollection<StepHistoryEvent> _events;
        private PropertiedCollection<StepFlowInfo> _flows;

        public StepHistoryInfo Event(StepHistoryEvent @event)
        {
            createEvents();
            _events.Add(@event);
            return this;
        }

        /// <summary>
        /// Returns the shared empty instance when nothing was added or loaded, so callers never
        /// need a null check.
        /// </summary>
        public IOrdered<StepHistoryEvent> Events()
        {
            return _events ?? OrderedHelper<StepHistoryEvent>.Empty;
        }

        /// <summary>
        /// An empty sequence is a no-op that leaves the Events key uncreated. The sequence is
        /// enumerated once by Any and again by AddRange, so a lazy source is evaluated twice.
        /// </summary>
        public StepHistoryInfo Events(IEnumerable<StepHistoryEvent> events)
        {
            if (events.Any())
            {
                createEvents();
                _events.AddRange(events);
            }
            return this;
        }

        /// <summary>
        /// Creates the Events group through Properties.New only while the field is null, so later
        /// adds reuse the same collection and group.
        /// </summary>
        private void createEvents()
        {
            if (_events == null)
            {
                _events = new PropertiedCollection<StepHistoryEvent>
                    (Properties.New("Events"));
            }
        }

        public StepHistoryInfo Flow(StepFlowInfo flow)
        {
            createFlows();
            _flows.Add(flow);
            return this;
        }

        public IOrdered<StepFlowInfo> Flows()
        {
            return _flows ?? OrderedHelper<StepFlowInfo>.Empty;
        }

        /// <summary>
        /// Mirrors Events(IEnumerable): an empty input creates no Flows group, and a non-empty one
        /// is appended after any existing flows.
        /// </summary>
        public StepHistoryInfo Flows(IEnumerable<StepFlowInfo> flows)
        {
            if (flows.Any())
            {
                createFlows();
                _flows.AddRange(flows);
            }
            return this;
        }

        private void createFlows()
        {
            if (_flows == null)
            {
                _flows = new PropertiedCollection<StepFlowInfo>
                    (Properties.New("Flows"));
            }
        }

        #region Constructors

        public StepHistoryInfo() : base("StepHistoryInfo")
        {
        }

        public StepHistoryInfo(PropertyCollection properties) : base(properties)
        {
        }

        #endregion

        /// <summary>
        /// A missing group sets the matching field to null, which the getters map to empty. Any
        /// collection built before the load is replaced.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _events = Properties.Properties("Events")
                ?.ToPropertiedCollection<StepHistoryEvent>();
            _flows = Properties.Properties("Flows")
                ?.ToPropertiedCollection<StepFlowInfo>();
        }
    }
}
