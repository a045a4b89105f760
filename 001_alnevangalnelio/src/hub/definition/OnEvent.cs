/*
 * Describes a handler for an event. The event name is stored as a property, an optional execution
 * settings object sits under the literal key "Execution", and an ordered directive list wraps a
 * nested Directives collection. The loading constructor reads both nested entries directly rather
 * than through an onPropertiesSet override. The directive list is also created lazily by Directive
 * and by IBuild.Prepare.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;

namespace alnevan.galnelio.hub.definition
{
    public class OnEvent : Propertied, IBuild, IDirectiveContainer
    {
        private new static class Names
        {
            public const string OnEvent = "OnEvent";
            public const string Event = "Event";
            public const string Directives = "Directives";
        }

        /// <summary>
        /// Name is an alias that returns the same stored Event value.
        /// </summary>
        public string Name()
        {
            return this.Event();
        }

        public string Event()
        {
            return this.Properties.String(Names.Event);
        }

        public OnEvent Event(string @event)
        {
            this.Properties.String(Names.Event, @event);
            return this;
        }

        private OnEventExecution _execution;

        public OnEventExecution Execution()
        {
            return _execution;
        }

        /// <summary>
        /// Writes the nested Execution entry and then caches the wrapper; null clears both.
        /// </summary>
        public OnEvent Execution(OnEventExecution execution)
        {
            Properties.Properties("Execution", execution == null ? null : execution.Properties);
            _execution = execution;
            return this;
        }

        private DirectiveCollection _directives;

        public IOrdered<Directive> Directives()
        {
            return _directives ?? OrderedHelper<Directive>.Empty;
        }

        /// <summary>
        /// Creates the directive list if needed, then appends, so the nested entry exists before
        /// the add.
        /// </summary>
        public OnEvent Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
        }

        public OnEvent RemoveDirective(Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        public OnEvent() : base(Names.OnEvent)
        {
        }

        /// <summary>
        /// Builds the directive and execution wrappers here, after the base constructor has taken
        /// the property collection. An entry that is absent leaves its field null.
        /// </summary>
        public OnEvent(PropertyCollection properties) : base(properties)
        {
            var directives = Properties.Properties(Names.Directives);
            if (directives != null)
                _directives = new DirectiveCollection(directives);

            var execution = Properties.Properties("Execution");
            if (execution != null)
                _execution = new OnEventExecution(execution);
        }


        /// <summary>
        /// Ensures the directive list exists even when empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }
}
