/*
 * Groups into one property-backed object an entity definition name, a label, a name, an ordered
 * list of items fields and an ordered list of groupings. Both lists are created lazily as child
 * collections under Fields and ItemsGroupings, either on the first add or in IBuild.Prepare.
 * onPropertiesSet rebinds the lists to children that already exist. Until a list exists, its
 * getter returns OrderedHelper's Empty instance, and Culturize runs every field and the label
 * through the same tokenizer.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class FieldSet : Propertied, IBuild
	{
		#region EntityDef

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public string EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public FieldSet EntityDef(string entityDef)
		{
			Properties.String(Names.EntityDef, entityDef);

			return this;
		}
		#endregion
		#region Fields

		private ItemsFieldCollection _fields;

		[Bindable(true)]
		[IsSorted(false)]
		public IOrdered<IItemsField> Fields()
		{
			// Returns the empty ordered instance when no field collection exists yet, without
			// creating one.
			return _fields ?? OrderedHelper<IItemsField>.Empty;
		}

		public FieldSet Field(IItemsField field)
		{
			// Creates the Fields child on first use so that the added field lands in the property
			// collection.
			createFields();
			_fields.Add(field);

			return this;
		}

		public FieldSet RemoveField(IItemsField field)
		{
			// Does nothing when no field was ever added or loaded.
			_fields?.Remove(field);

			return this;
		}

		/// <summary>
		/// As an explicit interface implementation, this is reachable only through an IBuild
		/// reference, and it makes sure both child collections exist.
		/// </summary>
		void IBuild.Prepare()
		{
			createFields();
            createItemsGroupings();
		}

        private void createFields()
        {
            // Calling this again keeps the existing collection, so fields already added are not
            // replaced.
            if(_fields == null)
            {
                _fields = new ItemsFieldCollection(Properties.New(Names.Fields));
            }
        }
        #endregion
        #region ItemsGroupings

        private PropertiedCollection<ItemsGrouping> _itemsGroupings;

        private void createItemsGroupings()
        {
            if (_itemsGroupings == null)
            {
                // Unlike the fields list, this uses the generic PropertiedCollection constructor,
                // with no factory argument.
                _itemsGroupings = new PropertiedCollection<ItemsGrouping>(Properties.New(Names.ItemsGroupings));
            }
        }

        [Bindable(true)]
        public IOrdered<ItemsGrouping> ItemsGroupings()
        {
            return _itemsGroupings ?? OrderedHelper<ItemsGrouping>.Empty;
        }

        /// <summary>
        /// Despite the plural name, this adds a single grouping, creating the child first if
        /// needed, and returns the set for chaining.
        /// </summary>
        public FieldSet ItemsGroupings(ItemsGrouping itemsGroupings)
        {
            createItemsGroupings();
            _itemsGroupings.Add(itemsGroupings);
            return this;
        }

        private void addGroupings(ItemsGrouping itemsGrouping)
        {
            createItemsGroupings();
            _itemsGroupings.Add(itemsGrouping);
        }

        public FieldSet ClearItemsGroupings()
        {
            // Clears the entries but keeps the collection object, so later adds reuse it.
            if (_itemsGroupings != null) _itemsGroupings.Clear();
            return this;
        }
        #endregion

        #region Label

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public FieldSet Label(string label)
        {
            Properties.String(Names.Label, label);

            return this;
        }
        #endregion

        #region Name

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public FieldSet Name(string name)
        {
            Properties.String(Names.Name, name);

            return this;
        }
		#endregion

		#region constructors

		public FieldSet() : base(Names.FieldSet)
		{
		}

		public FieldSet(PropertyCollection properties) : base(properties)
		{
		}

		#region overrides
		/// <summary>
		/// Rebinds both caches to child collections that already exist. A missing child leaves the
		/// matching field unchanged.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			PropertyCollection fieldsCollection = Properties.Properties(Names.Fields);

			if(fieldsCollection != null)
			{
				_fields = new ItemsFieldCollection(fieldsCollection);
			}

            PropertyCollection groupingsCollection = Properties.Properties(Names.ItemsGroupings);

            if (groupingsCollection != null)
            {
                _itemsGroupings = new PropertiedCollection<ItemsGrouping>(groupingsCollection);
            }
        }
        #endregion
        #endregion

        #region ITokenize Members

        public void Culturize(Func<string, string> tokenizer)
		{
			// Fields are tokenized before the label, and when there is no field collection only
			// the label is changed.
			if(_fields != null)
			{
				foreach(IItemsField field in _fields)
				{
					field.Culturize(tokenizer);
				}
			}

			Label(tokenizer(Label()));
		}
		#endregion

        #region nested classes

        static class Names
        {
            public const string FieldSet = "FieldSet";

            public const string EntityDef = "EntityDef";

            public const string Fields = "Fields";

            public const string Label = "Label";

            public const string Name = "Name";

            public const string ItemsGroupings = "ItemsGroupings";
        }
        #endregion
    }
}
