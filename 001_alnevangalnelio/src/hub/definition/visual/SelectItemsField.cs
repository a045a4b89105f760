using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{								
	[Bindable(true)]
	public class SelectItemsField : ItemsField<SelectItemsField>
	{								
		public SelectItemsField()
			: base(Names.Select)
		{ }

		public SelectItemsField(PropertyCollection properties)
			: base(properties)
		{ }

		#region IsNoneEnabled (IsNoneEnabled)

		[Bindable(true)]
		public bool IsNoneEnabled()
		{
			return Properties.BoolOrDefault(Names.IsNoneEnabled, false).Value;
		}

		public SelectItemsField IsNoneEnabled(bool isNoneEnabled)
		{		
			Properties.Bool(Names.IsNoneEnabled, isNoneEnabled);
			return this;
		}

		#endregion /IsNoneEnabled (IsNoneEnabled)

        #region ItemsSource (ItemsSource)

		private ItemsSource _itemsSource;

        [Bindable(true)]
		public ItemsSource ItemsSource()
		{
			return _itemsSource;
		}

		public SelectItemsField ItemsSource(ItemsSource itemsSource)
		{
			_itemsSource = itemsSource;
			Properties.Properties(Names.ItemsSource, itemsSource?.Properties);
			return this;
		}

		#endregion /ItemsSource (ItemsSource)

		#region selectionMappings (SelectionMappings)
		/// <summary>
		/// The path in this section's source used to drive
		/// the selection for this item list. This is the item 'source' 
		/// which 'drives' the selection of this item
		/// </summary>
		public SelectItemsField SelectionMapping(Mapping mapping)
		{
			// Same lazy creation as in Select: the first mapping added creates the collection
			// backed by the SelectionMappings key.
			createSelectionMappings();			
			_selectionMappings.Add(mapping);
			return this;
		}

		private void createSelectionMappings()
		{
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
			// Returns a shared empty list, never null, while no mapping exists.
			return _selectionMappings ?? OrderedHelper<Mapping>.Empty;
		}
		#endregion /selectionMappings (SelectionMappings)

		/// <summary>
		/// Restores ItemsSource and SelectionMappings from stored properties after a load; keys
		/// that are absent leave the fields untouched.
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
			/// <summary>
			/// Stored under the same part name "Select" as the Select field.
			/// </summary>
			public const string Select = nameof(Select);
			public const string IsNoneEnabled = nameof(IsNoneEnabled);
			public const string ItemsSource = nameof(ItemsSource);
			public const string SelectionMappings = nameof(SelectionMappings);
		}
	}
}
