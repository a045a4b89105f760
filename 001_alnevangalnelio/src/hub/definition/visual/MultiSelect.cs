/*
 * Describes a multi-select field whose choices come from a nested ItemsSource and which can turn
 * off select-all. The items source is cached as an object and mirrored into a child property set.
 * onPropertiesSet rebuilds it from loaded properties, so both construction paths give the same
 * state.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class MultiSelect : Field<MultiSelect>
	{
		#region Constructors
		public MultiSelect() : base("MultiSelect" )
		{
		}
		
		public MultiSelect(PropertyCollection properties) : base( properties )
		{
		}
		#endregion

		#region Properties
		public override string Type
		{
			get { return Names.MultiSelect; }
		}


		[Bindable(true)]
		public ItemsSource ItemsSource()
		{
			return _itemsSource;
		}

		public MultiSelect ItemsSource( ItemsSource itemsSource )
		{
			_itemsSource = itemsSource;

			// Writes the source's properties, or null when the source is cleared, so the stored
			// definition follows the cached object.
			Properties.Properties(Names.ItemsSource,itemsSource != null ? itemsSource.Properties : null);
			return this;
		}

		[Bindable(true)]
		public bool DisableSelectAll()
		{
			// With false as the default, an unset key reads as false. The flag is stored under the
			// CanSelectAll key.
			return Properties.BoolOrDefault(Names.CanSelectAll, false).Value;
		}
		public MultiSelect DisableSelectAll(bool value)
		{
			Properties.Bool(Names.CanSelectAll, value);
			return this;
		}
		#endregion

		#region Methods
		#endregion

		#region Nested types
		public static class Names
		{
			public const string MultiSelect = "MultiSelect";
			public const string ItemsSource = "ItemsSource";
			public const string CanSelectAll = "CanSelectAll";
		}
		#endregion

		#region Fields
		private ItemsSource _itemsSource;
		#endregion

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var sourceProps = Properties.Properties(Names.ItemsSource);
			if (sourceProps != null)
				_itemsSource = new ItemsSource(sourceProps);
		}
}
} // end of namespace alnevan.galnelio.hub.definition.visual
