/*
 * A static form holding two separate ordered lists of field definitions, one under CreateFieldDefs
 * and one under ReviewFieldDefs. Each list is created lazily by its add method or by prepare, and
 * rebuilt from stored properties in onPropertiesSet. While a list does not exist, its getter
 * returns a shared empty list. culturize runs the base form and then replaces the label of every
 * field definition in both lists with its tokenized form.
 */
using System.ComponentModel;
using System;
using alnevan.galnelio.property;
using alnevan.galnelio.collection;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class SubmittalRegistry : Form<SubmittalRegistry>
    {
        /// <summary>
        /// Stays null until a field is added, prepare runs, or loaded properties hold a
        /// CreateFieldDefs entry.
        /// </summary>
        private FieldDefCollection _createFieldDefs = null;
        /// <summary>
        /// Follows the same lifecycle as the create list, under the ReviewFieldDefs key.
        /// </summary>
        private FieldDefCollection _reviewFieldDefs = null;

        public SubmittalRegistry CreateFieldDef(FieldDef fieldDef)
        {
            createCreateFieldDefs();
            _createFieldDefs?.Add(fieldDef);
            return this;
        }

        [Bindable(true)]
        public IOrdered<FieldDef> CreateFieldDefs()
        {
            var fieldDefs = _createFieldDefs;
            return fieldDefs == null ? OrderedHelper<FieldDef>.Empty : fieldDefs;
        }
        private void createCreateFieldDefs()
        {
            if (_createFieldDefs == null)
            {
                _createFieldDefs = new FieldDefCollection(Properties.New(Names.CreateFieldDefs));
            }
        }

        /// <summary>
        /// Does nothing when the list has not been created yet.
        /// </summary>
        public SubmittalRegistry RemoveCreateFieldDef(FieldDef fieldDef)
        {
            _createFieldDefs?.Remove(fieldDef);
            return this;
        }

        public SubmittalRegistry ReviewFieldDef(FieldDef fieldDef)
        {
            createReviewFieldDefs();
            _reviewFieldDefs?.Add(fieldDef);
            return this;
        }

        [Bindable(true)]
        public IOrdered<FieldDef> ReviewFieldDefs()
        {
            var fieldDefs = _reviewFieldDefs;
            return fieldDefs == null ? OrderedHelper<FieldDef>.Empty : fieldDefs;
        }

        private void createReviewFieldDefs()
        {
            if (_reviewFieldDefs == null)
            {
                _reviewFieldDefs = new FieldDefCollection(Properties.New(Names.ReviewFieldDefs));
            }
        }

        public SubmittalRegistry RemoveReviewFieldDef(FieldDef fieldDef)
        {
            _reviewFieldDefs?.Remove(fieldDef);
            return this;
        }

        /// <summary>
        /// Returns true for every SubmittalRegistry, whatever its contents.
        /// </summary>
        public override bool IsStatic()
        {
            return true;
        }

        public SubmittalRegistry()
            : base("SubmittalRegistry")
        {
        }

        public SubmittalRegistry(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            // Reads the fields directly; a list that was never created has no labels to localize
            // and is skipped.
            if (_createFieldDefs != null)
            {
                foreach (FieldDef fieldDef in _createFieldDefs)
                {
                    fieldDef.Label(tokenizer(fieldDef.Label()));
                }
            }
            if (_reviewFieldDefs != null)
            {
                foreach (FieldDef fieldDef in _reviewFieldDefs)
                {
                    fieldDef.Label(tokenizer(fieldDef.Label()));
                }
            }
        }

        /// <summary>
        /// Each list is replaced only when its entry exists; otherwise the current field value
        /// stays.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection createFieldDefs = Properties.Properties(Names.CreateFieldDefs);
            if (createFieldDefs != null)
            {
                _createFieldDefs = new FieldDefCollection(createFieldDefs);
            }
            PropertyCollection reviewFieldDefs = Properties.Properties(Names.ReviewFieldDefs);
            if (reviewFieldDefs != null)
            {
                _reviewFieldDefs = new FieldDefCollection(reviewFieldDefs);
            }
        }

        /// <summary>
        /// Creates both lists so they exist as property entries even when no fields have been
        /// added.
        /// </summary>
        protected override void prepare()
        {
            base.prepare();
            createCreateFieldDefs();
            createReviewFieldDefs();
        }
    }
}
