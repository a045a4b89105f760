/*
 * Configuration for the cost-unit status map: a status path, an optional Filter and an ordered
 * list of directives, stored in the aspect's PropertyCollection under StatusPath, Filter and
 * Directives. The filter and directive objects are cached in fields, and onPropertiesSet rebuilds
 * them from stored properties. Otherwise the directive collection is created lazily, on the first
 * add or when IBuild.Prepare is called. CostUnitStatusMapAspectInstance reads these settings to
 * choose which attribute changes run the directives.
 */
using alnevan.galnelio;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.xml;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.aspect
{
    [Bindable(true)]
    public class CostUnitStatusMapAspect : CostAspect, IBuild
    {
        protected Filter _filter = null;
        public static class Names
        {
            public const string CostUnitStatusMap = "CostUnitStatusMap";
        }

        protected hub.definition.directive.DirectiveCollection _directives = null;

        public CostUnitStatusMapAspect() : base(Names.CostUnitStatusMap) { }

        public CostUnitStatusMapAspect(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Returns true, unlike the CostAspect default; the instance falls back to the definition's
        /// attribute names when the filter includes nothing.
        /// </summary>
        public override bool NeedsAttributeNames()
        {
            return true;
        }

        [Bindable(true)]
        [PathEditor]
        public string StatusPath()
        {
            return Properties.String("StatusPath");
        }

        public CostUnitStatusMapAspect StatusPath(string path)
        {
            Properties.String("StatusPath", path);
            return this;
        }

        [Bindable(true)]
        public Filter Filter()
        {
            return _filter;
        }

        /// <summary>
        /// Keeps the Filter object and writes its properties under the Filter key, so the setting
        /// is restored by onPropertiesSet after a reload.
        /// </summary>
        public CostUnitStatusMapAspect Filter(Filter filter)
        {
            _filter = filter;
            Properties.Properties("Filter", filter.Properties);
            return this;
        }

        public CostUnitStatusMapAspect Directive(definition.directive.Directive directive)
        {
            createDirectives();
            _directives.Add(directive);
            return this;
        }

        /// <summary>
        /// Creates the Directives property entry only once, so repeated adds share one collection.
        /// </summary>
        private void createDirectives()
        {
            if (_directives == null)
            {
                _directives = new hub.definition.directive.DirectiveCollection(Properties.New("Directives"));
            }
        }

        public CostUnitStatusMapAspect RemoveDirective(definition.directive.Directive directive)
        {
            _directives.Remove(directive);
            return this;
        }

        [Bindable(true)]
        public IOrdered<definition.directive.Directive> Directives()
        {
            return _directives ?? OrderedHelper<definition.directive.Directive>.Empty;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var directiveProperties = Properties.Properties("Directives");
            if (directiveProperties != null)
            {
                _directives = new hub.definition.directive.DirectiveCollection(directiveProperties);
            }

            var filterProperties = Properties.Properties("Filter");
            if (filterProperties != null)
            {
                _filter = new Filter(filterProperties);
            }
        }

        void IBuild.Prepare()
        {
            createDirectives();
        }
    }
}
