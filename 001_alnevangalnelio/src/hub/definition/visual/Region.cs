/*
 * Defines a Region visual whose settings live in a property collection: a content region name and
 * an items path as strings, plus two nested objects, HubInfo and PartsReference. Each nested
 * object is kept twice, as a typed field and as a child property collection, and its setter
 * updates both. When properties are loaded from outside, onPropertiesSet rebuilds the typed fields
 * from the stored child collections, so reads after a load see the loaded values.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
	[IsCollection(CollectionFilterTypes = new[] { typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef) } )]
	[Bindable(true)]
	public class Region : Visual<Region>, IAppPartReference
	{						
		public Region()
			: base(Names.Region)
		{ }

		public Region(PropertyCollection properties)
			: base(properties)
		{ }

		public override string Type => Names.Region;

		#region contentRegion (ContentRegion)

		[Bindable(true)]
		[ContentRegionEditor]
		public string ContentRegion()
		{
			return Properties.String(Names.ContentRegion);
		}

		public Region ContentRegion(string contentRegion)
		{
			Properties.String(Names.ContentRegion, contentRegion);
			return this;
		}

		#endregion /contentRegion (ContentRegion)

		#region hubInfo (HubInfo)

		private HubInfo _hubInfo;

		public HubInfo HubInfo()
		{
			return _hubInfo;
		}

		public Region HubInfo(HubInfo hubInfo)
		{
			_hubInfo = hubInfo;
			// The child collection is what gets stored with the region; hubInfo?.Properties keeps
			// a null argument from throwing at this point.
			Properties.Properties(Names.HubInfo, hubInfo?.Properties);
			return this;
		}

		#endregion /hubInfo (HubInfo)

		#region itemsPath (ItemsPath)

		[Bindable(true)]
		[PathEditor(DescendentsRelative = true)]
		public string ItemsPath()
		{
			return Properties.String(Names.ItemsPath);
		}

		public Region ItemsPath(string itemsPath)
		{
			Properties.String(Names.ItemsPath, itemsPath);
			return this;
		}

		#endregion /ItemsPath (ItemsPath)

		#region partReference (PartReference)
		private PartsReference  _partReference;

		public PartsReference  PartReference()
		{
			return _partReference;
		}

		public Region PartReference(PartsReference partReference)
		{
			Properties.Properties(Names.PartReference, partReference?.Properties);
			_partReference = partReference;
			return this;
		}
		#endregion /partReference (PartReference)

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			// A stored child collection is wrapped in a new HubInfo so that the getter returns an
			// object over the loaded data.
			var hubInfo = Properties.Properties(Names.HubInfo);
			if (hubInfo != null)
				_hubInfo = new HubInfo(hubInfo);

			// The same rebuild for the part reference: a stored child collection becomes a new
			// PartsReference held in the field.
			var partReference = Properties.Properties(Names.PartReference);
			if (partReference != null)
				_partReference = new PartsReference(partReference);
		}

		private static class Names
		{
			public const string Region = nameof(Region);
			public const string ContentRegion = nameof(ContentRegion);
			public const string HubInfo = nameof(HubInfo);
			public const string ItemsPath = nameof(ItemsPath);
			public const string PartReference = nameof(PartReference);
		}
	}
}
