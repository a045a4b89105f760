/*
 * Behavior block of an IterateItem, used for both the New and Existing slots. It holds a default
 * step, an event, a label and an ordered collection of directives. Directives are cached in a
 * field beside the Directives child and created on the first add or by IBuild.Prepare.
 * onPropertiesSet restores them and also sets IncludeIfEmpty on this block's collection.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using collection;
    using directive;
    using property;
    using resourcebuilder;

    public class IterateItemBehavior : Propertied, IBuild
    {
        private DirectiveCollection _directives;

        /// <summary>
        /// Only Directives is read through these constants; the other accessors use matching
        /// literals.
        /// </summary>
        private static class Names
        {
            public const string DefaultStep = "DefaultStep";
            public const string Event = "Event";
            public const string Label = "Label";
            public const string Directives = "Directives";
        }

        public string DefaultStep()
        {
            return Properties.String("DefaultStep");
        }

        public IterateItemBehavior DefaultStep(string defaultStep)
        {
            Properties.String("DefaultStep", defaultStep);
            return this;
        }

        public string Event()
        {
            return Properties.String("Event");
        }

        public IterateItemBehavior Event(string @event)
        {
            Properties.String("Event", @event);
            return this;
        }

        public string Label()
        {
            // Falls back to the event when no label is stored: event Approve with no label gives
            // Approve.
            return Properties.String("Label") ?? this.Event();
        }

        public IterateItemBehavior Label(string value)
        {
            Properties.String("Label", value);
            return this;
        }

        public IOrdered<Directive> Directives()
        {
            var c = _directives;
            return c == null ? OrderedHelper<Directive>.Empty : c;
        }

        public IterateItemBehavior Directive(Directive directive)
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
            }

            _directives.Add(directive);
            return this;
        }

        /// <summary>
        /// Takes the collection name from the caller, since one class serves both the New and
        /// Existing slots.
        /// </summary>
        public IterateItemBehavior(string name) : base(name)
        {
        }

        public IterateItemBehavior(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Set whenever onPropertiesSet runs, before the directives are restored.
            Properties.IncludeIfEmpty = true;

            var p = Properties.Properties(Names.Directives);
            if (p != null)
            {
                _directives = new DirectiveCollection(p);
            }
        }

        void IBuild.Prepare()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
            }
        }
    }
}
