/*
 * Describes what happens when an approval reaches an outcome: an event name plus an ordered list
 * of directives. The directives live in a "Directives" child collection that is created lazily.
 * The list is rebuilt from stored properties in onPropertiesSet and forced into existence by
 * IBuild.Prepare.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.approval
{
    [Bindable(true)]
    public class ApprovalCompleted : Propertied, IBuild, IDirectiveContainer
    {
        private static class Names
        {
            public const string Event = "Event";
            public const string Directives = "Directives";
        }

        [Bindable(true)]
        public string Event() => Properties.String(Names.Event);

        public ApprovalCompleted Event(string @event)
        {
            Properties.String(Names.Event, @event);
            return this;
        }

        /// <summary>
        /// Null until the first directive is added or a stored "Directives" child is loaded.
        /// </summary>
        private DirectiveCollection _directives;
        public ApprovalCompleted Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(Names.Directives));
            }
        }

        /// <summary>
        /// The null-conditional call makes removal a no-op when there is no list yet.
        /// </summary>
        public ApprovalCompleted RemoveDirective(Directive directive)
        {
            _directives?.Remove(directive);
            return this;
        }

        /// <summary>
        /// Marked unsorted, so directives keep the order in which they were added. An absent list
        /// reads as a shared empty one.
        /// </summary>
        [IsSorted(false)]
        [Bindable(true)]
        public IOrdered<Directive> Directives() => _directives ?? OrderedHelper<Directive>.Empty;

        //One of the "Required" constructors
        public ApprovalCompleted(string name) : base(name)
        {
        }

        //One of the "Required" constructors
        public ApprovalCompleted(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Calls the base hook first, then wraps any stored directives so that Directives()
        /// reflects loaded data.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection directives = Properties.Properties(Names.Directives);
            if (directives != null)
            {
                _directives = new DirectiveCollection(directives);
            }
        }

        /// <summary>
        /// Creates an empty directive list so that a build sees a list even when no directives were
        /// added.
        /// </summary>
        void IBuild.Prepare()
        {
            createDirectives();
        }
    }
}
