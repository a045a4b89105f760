/*
 * Items-field form of the template selector. It keeps the same lazily built
 * FieldSelectorTemplateCollection as FieldSelector: Templates() falls back to an empty set, the
 * collection is created on the first Template call or in IBuild.Prepare, onPropertiesSet rebuilds
 * it from a stored Templates entry, and culturize forwards the tokenizer.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FieldSelectorItemsField : ItemsField<FieldSelectorItemsField>, IBuild
    {
        /// <summary>
        /// Null until created; Templates() hides that by returning an empty ordered set.
        /// </summary>
        FieldSelectorTemplateCollection _templates;

        [Bindable(true)]
        public IOrdered<FieldSelectorTemplate> Templates()
        {
            return _templates ?? OrderedHelper<FieldSelectorTemplate>.Empty;
        }

        public FieldSelectorItemsField Template(FieldSelectorTemplate template)
        {
            createTemplates();

            _templates.Add(template);

            return this;
        }

        #region Methods
        void createTemplates()
        {
            if (_templates == null)
            {
                _templates = new FieldSelectorTemplateCollection(Properties.New(Names.Templates));
            }
        }
        #endregion
        #region Names
        private static class Names
        {
            public const string FieldSelector = nameof(FieldSelector);
            public const string Templates = nameof(Templates);
        }
        #endregion
        #region Constructors
        /// <summary>
        /// The collection name comes from Names.FieldSelector, the string FieldSelector.
        /// </summary>
        public FieldSelectorItemsField() :
            base(Names.FieldSelector)
        {
        }

        public FieldSelectorItemsField(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);

            if (_templates != null)
            {
                foreach (var e in _templates)
                {
                    e.Culturize(tokenizer);
                }
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // The cache is replaced only when a Templates entry was stored; otherwise it keeps
            // whatever it held.
            var templates = Properties.Properties(Names.Templates);

            if (templates != null)
            {
                _templates = new FieldSelectorTemplateCollection(templates);
            }
        }

        void IBuild.Prepare()
        {
            createTemplates();
        }
    }
}
