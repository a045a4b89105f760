/*
 * Bundles what an app needs at start. It holds an app group definition stored as an XML string,
 * plus seven typed child collections: app infos, view results, data-source counts, app images,
 * entity sets, hub infos and log views. Each collection is a nested property group that is created
 * on its first add and read back as an empty sequence when absent. On load, onPropertiesSet
 * rebuilds each typed field from its group, so a deserialized instance answers the same reads as
 * the one that was sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class StartAppInfo : Propertied
    {
        /// <summary>
        /// Each field stays null until its first add or until a matching group is loaded, and every
        /// getter maps null to an empty sequence.
        /// </summary>
        private AppInfoContainerCollection _appInfos = null;
        private ViewResultContainerCollection _viewResults = null;
        private DataSourceCountCollection _dataSourceCounts = null;
        private AppImageCollection _appImages = null;
        private EntitySetContainerCollection _entitySets = null;
        private PropertiedCollection<HubInfoContainer> _hubInfos = null;
        private PropertiedCollection<LogViewContainer> _logViews = null;

        /// <summary>
        /// Parses the stored XML on every call, so each call builds a new AppGroupInfo. An empty or
        /// missing string gives null, and malformed XML makes XElement.Parse throw.
        /// </summary>
        public AppGroupInfo AppGroupInfo()
        {
            var xml = Properties.String("AppGroupInfo");
            if (string.IsNullOrEmpty(xml)) {
                return null;
            }
            return AppGroupInfoLoader.Instance.CreateFromXml(XElement.Parse(xml));
        }

        /// <summary>
        /// Null is stored as an empty string, which the getter reads back as null.
        /// </summary>
        public StartAppInfo AppGroupInfo(AppGroupInfo info)
        {
            if (info == null) {
                Properties.String("AppGroupInfo", "");
            }
            else {
                // CreateXml here and CreateFromXml in the getter both go through
                // AppGroupInfoLoader.Instance, which keeps the stored format readable by the
                // getter.
                string xml = AppGroupInfoLoader.Instance.CreateXml(info).ToString();
                Properties.String("AppGroupInfo", xml);
            }
            return this;
        }

        /// <summary>
        /// Returns the field itself when present, so later adds show up in a sequence the caller
        /// already holds.
        /// </summary>
        public IEnumerable<AppInfoContainer> AppInfoContainers()
        {
            return _appInfos ?? Enumerable.Empty<AppInfoContainer>();
        }

        /// <summary>
        /// Adds one item. The group key AppInfoContainers must match the key onPropertiesSet reads,
        /// or a loaded instance loses these items.
        /// </summary>
        public StartAppInfo AppInfoContainer(AppInfoContainer appInfo)
        {
            if (_appInfos == null) {
                _appInfos = new AppInfoContainerCollection(Properties.New("AppInfoContainers"));
            }
            _appInfos.Add(appInfo);
            return this;
        }

        public IEnumerable<DataSourceCount> DataSourceCounts()
        {
            return _dataSourceCounts ?? Enumerable.Empty<DataSourceCount>();
        }

        /// <summary>
        /// Same pattern as the other adders: create the DataSourceCounts group on first use, then
        /// append.
        /// </summary>
        public StartAppInfo DataSourceCount(DataSourceCount dataSourceCount)
        {
            if (_dataSourceCounts == null) {
                _dataSourceCounts = new DataSourceCountCollection(Properties.New("DataSourceCounts"));
            }
            _dataSourceCounts.Add(dataSourceCount);
            return this;
        }

        /// <summary>
        /// Hub infos and log views use the generic PropertiedCollection instead of a dedicated
        /// collection type.
        /// </summary>
        public IEnumerable<HubInfoContainer> HubInfoContainers() {
            return _hubInfos ?? Enumerable.Empty<HubInfoContainer>();
        }

        /// <summary>
        /// The HubInfoContainers key here must match the key onPropertiesSet reads back.
        /// </summary>
        public StartAppInfo HubInfoContainer(HubInfoContainer hubInfo) {
            if (_hubInfos == null) {
                _hubInfos = new PropertiedCollection<HubInfoContainer>(Properties.New("HubInfoContainers"));
            }
            _hubInfos.Add(hubInfo);
            return this;
        }

        public IEnumerable<LogViewContainer> LogViewContainers()
        {
            return _logViews ?? Enumerable.Empty<LogViewContainer>();
        }

        /// <summary>
        /// The LogViewContainers key here must match the key onPropertiesSet reads back.
        /// </summary>
        public StartAppInfo LogViewContainer(LogViewContainer logView)
        {
            if (_logViews == null)
            {
                _logViews = new PropertiedCollection<LogViewContainer>(Properties.New("LogViewContainers"));
            }
            _logViews.Add(logView);
            return this;
        }

        public IEnumerable<ViewResultContainer> ViewResultContainers()
        {
            return _viewResults ?? Enumerable.Empty<ViewResultContainer>();
        }

        /// <summary>
        /// Creates the ViewResultContainers group on first use; ViewResultContainerCollection wraps
        /// each item with ViewResultContainer.Create.
        /// </summary>
        public StartAppInfo ViewResultContainer(ViewResultContainer viewResult)
        {
            if (_viewResults == null) {
                _viewResults = new ViewResultContainerCollection(Properties.New("ViewResultContainers"));
            }
            _viewResults.Add(viewResult);
            return this;
        }

        public IEnumerable<AppImage> AppImages()
        {
            return _appImages ?? Enumerable.Empty<AppImage>();
        }

        /// <summary>
        /// Creates the AppImages group on first use and then appends the image.
        /// </summary>
        public StartAppInfo AppImage(AppImage appImage)
        {
            if (_appImages == null)
            {
                _appImages = new AppImageCollection(Properties.New("AppImages"));
            }
            _appImages.Add(appImage);
            return this;
        }

        public IEnumerable<EntitySetContainer> EntitySets()
        {
            return _entitySets ?? Enumerable.Empty<EntitySetContainer>();
        }

        /// <summary>
        /// Entity sets go under the EntitySets key, the same key onPropertiesSet reads back.
        /// </summary>
        public StartAppInfo EntitySet(EntitySetContainer entitySet)
        {
            if (_entitySets == null)
            {
                _entitySets = new EntitySetContainerCollection(Properties.New("EntitySets"));
            }
            _entitySets.Add(entitySet);
            return this;
        }

        #region Constructors

        public StartAppInfo() : base("StartAppInfo") { }

        public StartAppInfo(PropertyCollection properties) : base(properties) { }

        #endregion

        /// <summary>
        /// A missing group leaves the first five fields unchanged, while the hub-info and log-view
        /// fields are assigned the null result directly. Either way, the getters then return empty.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var col = Properties.Properties("AppInfoContainers");
            if (col != null)
            {
                _appInfos = new AppInfoContainerCollection(col);
            }
            col = Properties.Properties("ViewResultContainers");
            if (col != null)
            {
                _viewResults = new ViewResultContainerCollection(col);

            }
            col = Properties.Properties("DataSourceCounts");
            if (col != null)
            {
                _dataSourceCounts = new DataSourceCountCollection(col);

            }
            col = Properties.Properties("AppImages");
            if (col != null)
            {
                _appImages = new AppImageCollection(col);

            }
            col = Properties.Properties("EntitySets");
            if (col != null)
            {
                _entitySets = new EntitySetContainerCollection(col);
            }
            // The null-conditional turns an absent group into a null field instead of an empty
            // collection.
            _hubInfos = Properties.Properties("HubInfoContainers")?.ToPropertiedCollection<HubInfoContainer>();
            _logViews = Properties.Properties("LogViewContainers")?.ToPropertiedCollection<LogViewContainer>();
        }
    }
}
