/*
 * Holds a named, categorized scenario as a property-backed object with two child lists, actions
 * and log entries, that are created lazily. The fluent Action and LogEntry methods each create
 * their list on first use, under a child property collection named after its getter. They then
 * append the item and return the scenario for chaining. When a property collection is assigned,
 * onPropertiesSet rebuilds both lists from child collections under those same names. Readers get
 * an empty ordered sequence, never null, while no list exists.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.host.automation.action;
using alnevan.galnelio.diagnostics;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.host.automation
{
    [Bindable(true)]
    [StringProperty("Category")]
    [StringProperty("Name")]
    [StringProperty("Description")]
    [DateTimeProperty("CreatedDateTime")]
    public class Scenario : alnevan.galnelio.property.Propertied, IBuild
    {
        private ActionCollection _actions;
        private LogEntryCollection _logEntries;

        public IOrdered<Action> Actions()
        {
            return _actions ?? OrderedHelper<Action>.Empty;
        }

        public Scenario Action(Action action)
        {
            if (_actions == null)
            {
                // The child collection is named "Actions", the same key OnPropertiesSet looks up
                // when properties are reassigned.
                _actions = new ActionCollection(Properties.New(nameof(Actions)));
            }
            _actions.Add(action);
            return this;
        }

        public IOrdered<LogEntry> LogEntries()
        {
            return _logEntries ?? OrderedHelper<LogEntry>.Empty;
        }

        public Scenario LogEntry(LogEntry logEntry)
        {
            if (_logEntries == null)
            {
                _logEntries = new LogEntryCollection(Properties.New(nameof(LogEntries)));
            }
            _logEntries.Add(logEntry);
            return this;
        }

        public static Scenario Create(PropertyCollection properties)
        {
            return new Scenario(properties);
        }

        #region Propertied
        public Scenario() : base(nameof(Scenario))
        {
        }

        public Scenario(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            OnPropertiesSet();
        }

        /// <summary>
        /// A list is replaced only when its child collection exists; a missing one leaves the
        /// current list, possibly null, as it was.
        /// </summary>
        private void OnPropertiesSet()
        {
            var actions = Properties.Properties(nameof(Actions));
            if (actions != null)
            {
                _actions = new ActionCollection(actions);
            }

            var logEntries = Properties.Properties(nameof(LogEntries));
            if (logEntries != null)
            {
                _logEntries = new LogEntryCollection(logEntries);
            }
        }

        void IBuild.Prepare()
        {
            //nop
        }
        #endregion Propertied
    }
}
