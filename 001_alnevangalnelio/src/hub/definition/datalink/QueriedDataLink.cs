/*
 * Data link definition holding a target path, an optional query, ordered value maps and attribute
 * maps, and two nullable flags. The query and both map lists are child property collections.
 * onPropertiesSet wraps those already stored, Query stores a new query object together with its
 * properties, and Map and AttributeMap create their lists on first use. Prepare creates both lists
 * before the base preparation runs, and the list getters fall back to shared empty lists while
 * nothing is stored.
 */
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class QueriedDataLink
        : DataLink
    {
        /// <summary>
        /// This is null unless a query was set or loaded; Prepare does not create it, so Query()
        /// can still return null after preparation.
        /// </summary>
        private QueriedDataLinkQuery _query;
        private PropertiedCollection<QueriedDataLinkMap> _maps;
        private PropertiedCollection<QueriedDataLinkAttributeMap> _attributeMaps;

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public QueriedDataLink Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public QueriedDataLinkQuery Query()
        {
            return _query;
        }

        public QueriedDataLink Query(QueriedDataLinkQuery query)
        {
            _query = query;
            // The object and its properties are stored together so that onPropertiesSet can
            // rebuild an equivalent query on reload.
            Properties.Properties(Names.Query, query?.Properties);
            return this;
        }

        [Bindable(true)]
        public IOrdered<QueriedDataLinkMap> Maps()
        {
            return _maps ?? OrderedHelper<QueriedDataLinkMap>.Empty;
        }

        public QueriedDataLink Map(QueriedDataLinkMap map)
        {
            createMaps();
            _maps.Add(map);
            return this;
        }

        [Bindable(true)]
        public IOrdered<QueriedDataLinkAttributeMap> AttributeMaps()
        {
            return _attributeMaps ?? OrderedHelper<QueriedDataLinkAttributeMap>.Empty;
        }

        public QueriedDataLink AttributeMap(QueriedDataLinkAttributeMap attributeMap)
        {
            createAttributeMaps();
            _attributeMaps.Add(attributeMap);
            return this;
        }

        [Bindable(true)]
        public bool? ClearMapsIfNoResults()
        {
            // No default is passed here, unlike ExcelField's flag getters, and the result is
            // bool?; the setter takes a plain bool.
            return Properties.BoolOrDefault(Names.ClearMapsIfNoResults);
        }

        public QueriedDataLink ClearMapsIfNoResults(bool clearMapsIfNoResults)
        {
            Properties.Bool(Names.ClearMapsIfNoResults, clearMapsIfNoResults);
            return this;
        }

        [Bindable(true)]
        public bool? KeepMapsOnRemoval()
        {
            return Properties.BoolOrDefault(Names.KeepMapsOnRemoval);
        }

        public QueriedDataLink KeepMapsOnRemoval(bool keepMapsOnRemoval)
        {
            Properties.Bool(Names.KeepMapsOnRemoval, keepMapsOnRemoval);
            return this;
        }

        private static class Names
        {
            public const string Queried = "Queried";

            public const string Path = nameof(Path);

            public const string Query = nameof(Query);
            public const string Maps = "Maps";
            public const string AttributeMaps = "AttributeMaps";
            public const string ClearMapsIfNoResults = nameof(ClearMapsIfNoResults);
            public const string KeepMapsOnRemoval = nameof(KeepMapsOnRemoval);
        }

        public QueriedDataLink()
            : base(Names.Queried) { }

        public QueriedDataLink(PropertyCollection properties)
            : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each child is wrapped only if it is present; a missing one leaves its field null, so
            // its getter returns null or the empty list.
            var query = Properties.Properties(Names.Query);
            if (null != query)
                _query = new QueriedDataLinkQuery(query);

            var m = Properties.Properties(Names.Maps);
            if (null != m)
                _maps = new PropertiedCollection<QueriedDataLinkMap>(m);

            var am = Properties.Properties(Names.AttributeMaps);
            if (null != am)
                _attributeMaps = new PropertiedCollection<QueriedDataLinkAttributeMap>(am);
        }

        protected override void Prepare()
        {
            // Both lists are created before the base preparation runs.
            createMaps();
            createAttributeMaps();

            base.Prepare();
        }

        private void createQuery()
        {
            if (null == _query)
                _query = new QueriedDataLinkQuery(Properties.New(Names.Query));
        }

        private void createMaps()
        {
            if (null == _maps)
                _maps = new PropertiedCollection<QueriedDataLinkMap>(Properties.New(Names.Maps));
        }

        private void createAttributeMaps()
        {
            if (null == _attributeMaps)
                _attributeMaps = new PropertiedCollection<QueriedDataLinkAttributeMap>(Properties.New(Names.AttributeMaps));
        }
    }
}
