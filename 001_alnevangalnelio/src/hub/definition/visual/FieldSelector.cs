/*
 * Defines a field that picks among templates, where each template is a collection of visuals with
 * a value and a default flag. The templates are cached as a FieldSelectorTemplateCollection in
 * _templates and backed by a Templates entry in Properties. The cache is created on the first add
 * or in IBuild.Prepare, and onPropertiesSet rebuilds it from stored properties. culturize forwards
 * the tokenizer into every template.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class FieldSelector : Field<FieldSelector>, IBuild
    {
        #region Names
        static class Names
        {
            public const string FieldSelector = nameof(FieldSelector);
            public const string IsFullRow = nameof(IsFullRow);
            public const string Templates = nameof(Templates);
            public const string DefaultTemplate = nameof(DefaultTemplate);
            public const string EmptyValueTemplate = nameof(EmptyValueTemplate);
        }
        #endregion

        /// <summary>
        /// Null until a template is added, Prepare runs, or loaded properties contain a Templates
        /// entry.
        /// </summary>
        FieldSelectorTemplateCollection _templates;

        public override string Type => "FieldSelector";

        #region Properties
        [Bindable(true)]
        public bool IsFullRow()
        {
            return Properties.BoolOrDefault(Names.IsFullRow, false).Value;
        }

        public FieldSelector IsFullRow(bool value)
        {
            Properties.Bool(Names.IsFullRow, value);

            return this;
        }

        [Bindable(true)]
        public string DefaultTemplate()
        {
            return Properties.String(Names.DefaultTemplate);
        }

        public FieldSelector DefaultTemplate(string value)
        {
            Properties.String(Names.DefaultTemplate, value);

            return this;
        }

        [Bindable(true)]
        public string EmptyValueTemplate()
        {
            return Properties.String(Names.EmptyValueTemplate);
        }

        public FieldSelector EmptyValueTemplate(string value)
        {
            Properties.String(Names.EmptyValueTemplate, value);

            return this;
        }

        [Bindable(true)]
        public IOrdered<FieldSelectorTemplate> Templates()
        {
            // Readers get an empty ordered set instead of null when no templates exist.
            return _templates ?? OrderedHelper<FieldSelectorTemplate>.Empty;
        }

        public FieldSelector Template(FieldSelectorTemplate template)
        {
            // Ensures the collection exists before adding, so the first call to Template builds
            // it.
            createTemplates();

            _templates.Add(template);

            return this;
        }
        #endregion

        void createTemplates()
        {
            if (_templates == null)
            {
                // Builds the wrapper on the collection that Properties.New returns for the
                // Templates key.
                _templates = new FieldSelectorTemplateCollection(Properties.New(Names.Templates));
            }
        }

        public FieldSelector() :
            base(Names.FieldSelector)
        {
        }

        public FieldSelector(PropertyCollection properties) :
            base(properties)
        {
        }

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

        /// <summary>
        /// After the base hook, a stored Templates entry replaces the cache; without one, the cache
        /// is left as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var templates = Properties.Properties(Names.Templates);

            if (templates != null)
            {
                _templates = new FieldSelectorTemplateCollection(templates);
            }
        }

        /// <summary>
        /// Explicit IBuild hook that creates an empty template collection if none exists and leaves
        /// an existing one untouched.
        /// </summary>
        void IBuild.Prepare()
        {
            createTemplates();
        }
    }
}
