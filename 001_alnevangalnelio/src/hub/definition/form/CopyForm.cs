/*
 * Generic base for copy form definitions that holds an ordered list of include options in a child
 * node named "IncludeOptions". The list wrapper is made lazily by the adders or by prepare, and
 * onPropertiesSet rebuilds it from a stored node. Reading IncludeOptions therefore never creates
 * the node, and it returns an empty ordered set until the node exists. When the form is
 * culturized, each option's label goes through the tokenizer.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.form
{
    public abstract class CopyForm<T> : Form<T> where T : Form
    {
        protected static class Names
        {
            public const string CopyForm = nameof(CopyForm);
            public const string IncludeOptions = nameof(IncludeOptions);
        }
        
        private PropertiedCollection<IncludeOption> _includeOptions;
        
        #region IncludeOptions
        
        [Bindable(true)]
        public IOrdered<IncludeOption> IncludeOptions()
        {
            return _includeOptions ?? OrderedHelper<IncludeOption>.Empty;
        }

        public T IncludeOptions(IEnumerable<IncludeOption> includeOptions)
        {
            createIncludeOptions();
            _includeOptions.AddRange(includeOptions);
            // Setters return this cast to T so calls chain on the concrete form type. T must be
            // the deriving class itself, or the cast yields null.
            return this as T;
        }
        
        public T IncludeOption(IncludeOption includeOption)
        {
            createIncludeOptions();
            _includeOptions.Add(includeOption);
            return this as T;
        }

        private void createIncludeOptions()
        {
            if(_includeOptions == null) _includeOptions = new PropertiedCollection<IncludeOption>(Properties.New(Names.IncludeOptions));
        }
        
        #endregion

        public CopyForm() : base("CopyForm")
        {
        }

        /// <summary>
        /// Lets a derived form pass its own form name in place of "CopyForm".
        /// </summary>
        protected CopyForm(string formName) : base(formName)
        {
        }

        public CopyForm(PropertyCollection properties) : base(properties)
        {
        }
        
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var includeOptionsProperties = Properties.Properties(Names.IncludeOptions);

            if (includeOptionsProperties != null)
            {
                _includeOptions = new PropertiedCollection<IncludeOption>(includeOptionsProperties);
            }
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            
            foreach (var includeOption in IncludeOptions())
            {
                includeOption.Label(tokenizer(includeOption.Label()));
            }
        }

        /// <summary>
        /// After the base preparation, makes sure the include options node exists even when no
        /// option was added.
        /// </summary>
        protected override void prepare()
        {
            base.prepare();
            createIncludeOptions();
        }
    }
}
