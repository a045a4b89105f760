/*
 * Defines a region repeated over items, keeping a ContentRegion name, a Path and two nested
 * objects, HubInfo and a PartsReference. The strings are read straight from Properties. The two
 * nested objects are held in fields and mirrored into Properties by their setters, and
 * onPropertiesSet rebuilds those fields when a stored collection is loaded.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    [IsCollection(new Type[] { }, CollectionFilterTypes = new[] { typeof(IItemsField), typeof(Tab), typeof(RadioButton), typeof(ViewDef) })]
    public class ItemsIterateRegion : Visual<ItemsIterateRegion>, IAppPartReference, IPropertied
    {
        // Matches the name passed to the base constructor.
        public override string Type => Names.ItemsIterateRegion;

        [Bindable(true)]
        [ContentRegionEditor]
        public string ContentRegion()
        {
            return Properties.String(Names.ContentRegion);
        }

        public ItemsIterateRegion ContentRegion(string contentRegion)
        {
            Properties.String(Names.ContentRegion, contentRegion);
            return this;
        }

        private HubInfo _hubInfo;
        public HubInfo HubInfo()
        {
            return _hubInfo;
        }

        // Keeps the object in the field and stores its property collection under HubInfo, so the
        // getter and a later reload agree; null stores a null collection.
        public ItemsIterateRegion HubInfo(HubInfo hubInfo)
        {
            _hubInfo = hubInfo;
            Properties.Properties(Names.HubInfo, hubInfo?.Properties);
            return this;
        }

        private PartsReference _partReference;
        public PartsReference PartReference()
        {
            return _partReference;
        }

        // Stored under the literal key PartReference, which has to match the lookup in
        // onPropertiesSet because that key is not in Names.
        public ItemsIterateRegion PartReference(PartsReference partReference)
        {
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }

        [Bindable(true)]
        [PathEditor(DescendentsRelative = true)]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsIterateRegion Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        private static class Names
        {
            public const string ItemsIterateRegion = "ItemsIterateRegion";
            public const string ContentRegion = "ContentRegion";
            public const string HubInfo = "HubInfo";
            public const string Path = "Path";
        }

        public ItemsIterateRegion() : base(Names.ItemsIterateRegion)
        {
        }

        public ItemsIterateRegion(PropertyCollection properties) : base(properties)
        {
        }

        // Wraps any stored HubInfo and PartReference collections in new objects; when a key is
        // absent that field is left unchanged.
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection hubInfoProperties = Properties.Properties(Names.HubInfo);
            if (hubInfoProperties != null)
            {
                _hubInfo = new HubInfo(hubInfoProperties);
            }

            PropertyCollection partReferenceProperties = Properties.Properties("PartReference");
            if (partReferenceProperties != null)
            {
                _partReference = new PartsReference(partReferenceProperties);
            }
        }
    }
}
