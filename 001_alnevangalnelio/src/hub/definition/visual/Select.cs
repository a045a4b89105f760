using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class Select : Field<Select>, IBuild
	{
        /// <summary>
        /// Returned by LabelForNone when no label is stored.
        /// </summary>
        public const string DefaultLabelForNone = "Label_None";

		internal Select(string name)
			: base(name)
		{ }

		public Select()
			: base(Names.Select)
		{ }

		public Select(PropertyCollection properties)
			: base(properties)
		{ }

		#region IsNoneEnabled (IsNoneEnabled)

        /// <summary>
        /// Indicates whether <c>None</c> is enabled for this select field.
        /// </summary>
		[Bindable(true)]
		public bool IsNoneEnabled()
		{
			return Properties.BoolOrDefault(Names.IsNoneEnabled, false).Value;
		}

        /// <summary>
        /// Indicates whether <c>None</c> is enabled for this select field.
        /// </summary>
		public Select IsNoneEnabled(bool isNoneEnabled)
		{		
			Properties.Bool(Names.IsNoneEnabled, isNoneEnabled);
			return this;
		}

		#endregion /IsNoneEnabled (IsNoneEnabled)

        [Bindable(true)]
        [LabelEditor]
        public string LabelForNone()
        {
            var customLabel = Properties.String(Names.LabelForNone);
            // Both null and empty stored labels fall back to the default, so setting "" cannot
            // blank the None label.
            if (!string.IsNullOrEmpty(customLabel))
            {
                return customLabel;
            }
            
            return DefaultLabelForNone;
        }

        public Select LabelForNone(string labelForNone)
        {
            Properties.String(Names.LabelForNone, labelForNone);
            return this;
        }

        #region ItemsSource (ItemsSource)
		
		private ItemsSource _itemsSource;

        [Bindable(true)]
		public ItemsSource ItemsSource()
		{
			return _itemsSource;
		}

		public Select ItemsSource(ItemsSource itemsSource)
		{
			// The field and the stored properties are set together so the value survives saving
			// and reloading.
			_itemsSource = itemsSource;
			Properties.Properties(Names.ItemsSource, itemsSource?.Properties);
			return this;
		}

		#endregion /ItemsSource (ItemsSource)

		#region selectionMappings (SelectionMappings)

        /// <summary>
        /// The path in this section's source used to drive
        /// the selection for this <see cref="ItemsField{T}" />. This is the item 'source' 
        /// which 'drives' the selection of this item
        /// </summary>
		public Select SelectionMapping(Mapping mapping)
		{
			// The mapping collection is created lazily, the first time a mapping is added.
			createSelectionMappings();
			_selectionMappings.Add(mapping);
			return this;
		}

		private void createSelectionMappings()
		{
			// Properties.New adds the backing collection under SelectionMappings, so the mappings
			// persist with the rest of the select.
			if (_selectionMappings == null)
				_selectionMappings = new MappingCollection(Properties.New(Names.SelectionMappings));
		}

		private MappingCollection _selectionMappings;
        /// <summary>
        /// The path in this section's source used to drive
        /// the selection for this item list. This is the item 'source' 
        /// which 'drives' the selection of this item
        /// </summary>
		[Bindable(true)]
		public IOrdered<Mapping> SelectionMappings()
		{
			// Until a mapping is added or loaded, this returns a shared empty list rather than
			// null.
			return _selectionMappings ?? OrderedHelper<Mapping>.Empty;
		}

		#endregion /selectionMappings (SelectionMappings)

		public override string Type => Names.Select;

		/// <summary>
		/// Restores the typed wrappers from stored properties; keys that are absent leave the
		/// fields as they were.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var itemsSource = Properties.Properties(Names.ItemsSource);
			if (itemsSource != null)
				_itemsSource = new ItemsSource(itemsSource);

			var selectionMappings = Properties.Properties(Names.SelectionMappings);
			if (selectionMappings != null)
				_selectionMappings = new MappingCollection(selectionMappings);
		}
	
		public static class Names
		{
			public const string Select = nameof(Select);
			public const string IsNoneEnabled = nameof(IsNoneEnabled);
			public const string ItemsSource = nameof(ItemsSource);
			public const string SelectionMappings = nameof(SelectionMappings);
            public const string LabelForNone = nameof(LabelForNone);
        }

		/// <summary>
		/// Makes sure the mappings collection exists before a build, so it is present even when no
		/// mapping was added.
		/// </summary>
		void IBuild.Prepare()
		{
			createSelectionMappings();
		}
	}
}
