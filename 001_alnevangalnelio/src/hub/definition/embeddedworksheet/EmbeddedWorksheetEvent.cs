/*
 * Holds the directives for one worksheet event in a DirectiveCollection that lives under the
 * Directives key of the event's properties. The collection is created lazily when the first
 * directive is added, or rebuilt by onPropertiesSet from stored properties.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    [Bindable(true)]
    public class EmbeddedWorksheetEvent : Propertied, IDirectiveContainer
    {
        private DirectiveCollection _directives;

        public EmbeddedWorksheetEvent Directive(Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new DirectiveCollection(Properties.New(nameof(Directives)));
            }
        }

        /// <summary>
        /// Requires a directive to have been added or loaded first, since _directives stays null
        /// until then.
        /// </summary>
        public EmbeddedWorksheetEvent RemoveDirective(Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Directive> Directives()
        {
            // Returns the shared empty sequence while no directive collection exists, so callers
            // never receive null.
            return ((IOrdered<Directive>)_directives) ?? OrderedHelper<Directive>.Empty;
        }

        public EmbeddedWorksheetEvent(string name) : base(name) { }

        public EmbeddedWorksheetEvent(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection properties = Properties.Properties(nameof(Directives));
            if (properties != null)
            {
                _directives = new DirectiveCollection(properties);
            }
        }
    }
}
