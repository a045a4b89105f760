/*
 * Describes a data link that names a Path and holds a nested list of data links, acting as an
 * IDataLinkContainer. onPropertiesSet rebuilds the nested DataLinkCollection from a stored
 * DataLinks child, so the collection's factory turns each stored child into its matching subclass.
 * Otherwise the collection is created when the first link is added or when Prepare runs.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.datalink;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    /// <summary>
    /// ItemsDataLink - Iterates each entity of the path specified by 'Path', with the datalinks being applied to each entity.
    /// </summary>
    [Bindable(true)]
    public class ItemsDataLink : DataLink, IDataLinkContainer
    {

       static class Names
        {
            public const string Items = "Items";
            public const string Path = "Path";
            public const string DataLinks = "DataLinks";
        }
        private ConditionCollection _itemsCondition;
        [Bindable(true)]
        [PathEditor]
        public string Path() { return Properties.String(Names.Path); }
        public ItemsDataLink Path(string path) { Properties.String(Names.Path, path); return this; }
        
        
        /// <summary>
        /// Null until the list is loaded, added to or prepared; until then DataLinks() returns a
        /// shared empty list.
        /// </summary>
        private DataLinkCollection _dataLinks;
        [Bindable(true)]
        public IOrdered<DataLink> DataLinks() { return _dataLinks ?? OrderedHelper<DataLink>.Empty; }

        public ItemsDataLink DataLink(DataLink dataLink) 
        {
            createDataLinks();
            _dataLinks?.Add(dataLink);
            return this; 
        }
        

        public ItemsDataLink()
            : base("Items")
        {
        }

        public ItemsDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection dataLinks = Properties.Properties("DataLinks");
			if (dataLinks != null)
			{
				_dataLinks = new DataLinkCollection(dataLinks);
			}
		}

		void createDataLinks()
        {
            if (_dataLinks == null)
            {
				_dataLinks = new DataLinkCollection(Properties.New("DataLinks"));
            }
        }

        protected override void Prepare()
        {
            // Ensures the nested DataLinks child exists when the link is built, even with no
            // nested links.
            createDataLinks();
            base.Prepare();
        }

    }
}
