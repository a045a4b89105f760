/*
 * Gathers a host's start-up data in one property collection, from last login and the file sync
 * list to domains, messages, tasks and navigation. Values are kept in three ways: as plain
 * properties, as child property sets wrapped by cached objects, and as JSON text. The JSON text is
 * written either through Properties.Serialize or through Newtonsoft. Setters keep each cached
 * field and its stored data in step, and onPropertiesSet rebuilds the cached fields from stored
 * data. kpiStartClient.Host returns this type from the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.account.preferences.navigation;
using alnevan.galnelio.hub.partition;
using alnevan.galnelio.launch;
using alnevan.galnelio.kpi.account.filesync;
using alnevan.galnelio.kpi.account.messages;
using alnevan.galnelio.kpi.domain.internals.start;
using alnevan.galnelio.property;
using alnevan.galnelio.task;
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.account.internals.start
{
    public class StartHostInfo : alnevan.galnelio.property.Propertied
    {
        #region Public Methods

        public DateTime? LastLogin()
        {
            return Properties.DateTimeOrDefault("LastLogin", null);
        }

        public StartHostInfo LastLogin(DateTime? lastLogin)
        {
            Properties.DateTime("LastLogin", lastLogin);
            return this;
        }

        public String LastLoginHost()
        {
            return Properties.String("LastLoginHost");
        }

        public StartHostInfo LastLoginHost(String lastLoginHost)
        {
            Properties.String("LastLoginHost", lastLoginHost);
            return this;
        }

        /// <summary>
        /// Deserializes the file sync List stored under the key List on each call; no cached copy
        /// is kept.
        /// </summary>
        public List FileSyncList()
        {
            return Properties.Deserialize<List>(Names.List);
        }

        public StartHostInfo FileSyncList(List list)
        {
            Properties.Serialize(Names.List, list);
            return this;
        }

        /// <summary>
        /// Returns null, not an empty sequence, when no app info was added or loaded. The other
        /// collection getters here behave the same way, except ConfigurationContainers.
        /// </summary>
        public IEnumerable<DomainAppInfo> DomainAppInfos()
        {
            return _domainAppInfos;
        }

        /// <summary>
        /// Creates the DomainAppInfos child set on the first add; AppAccountData, RecentAppGroups,
        /// Domain and ConfigurationContainer follow the same pattern.
        /// </summary>
        public StartHostInfo DomainAppInfo(DomainAppInfo domainAppInfo)
        {
            if (_domainAppInfos == null)
            {
                _domainAppInfos = new DomainAppInfoCollection(Properties.New(Names.DomainAppInfos));
            }

            _domainAppInfos.Add(domainAppInfo);
            return this;
        }

        public IEnumerable<AppAccountData> AppAccountDatas()
        {
            return _appAccountDatas;
        }

        public StartHostInfo AppAccountData(AppAccountData appAccountData)
        {
            if (_appAccountDatas == null)
            {
                _appAccountDatas = new AppAccountDataCollection(Properties.New(Names.AppAccountDatas));
            }

            _appAccountDatas.Add(appAccountData);
            return this;
        }

        public ActionFlyoutSettings ActionFlyoutSettings()
        {
            return _actionFlyoutSettings;
        }

        /// <summary>
        /// Stores the settings' own property set as the child ActionFlyoutSettings and caches the
        /// object; a null argument writes null for the child and caches null.
        /// </summary>
        public StartHostInfo ActionFlyoutSettings(ActionFlyoutSettings actionFlyoutSettings)
        {
            Properties.Properties(Names.ActionFlyoutSettings, (actionFlyoutSettings == null) ? null : actionFlyoutSettings.Properties);
            _actionFlyoutSettings = actionFlyoutSettings;
            return this;
        }

        public IEnumerable<RecentAppGroups> RecentAppGroups()
        {
            return _recentAppGroups;
        }

        public StartHostInfo RecentAppGroups(RecentAppGroups recentAppGroups)
        {
            if (_recentAppGroups == null)
            {
                _recentAppGroups = new RecentAppGroupsCollection(Properties.New(Names.RecentAppGroups));
            }

            _recentAppGroups.Add(recentAppGroups);
            return this;
        }

        public IEnumerable<StartDomainInfo> Domains()
        {
            return _domains;
        }

        public StartHostInfo Domain(StartDomainInfo domainInfo)
        {
            if (_domains == null)
            {
                _domains = new PropertiedCollection<StartDomainInfo>(Properties.New("Domains"));
            }

            _domains.Add(domainInfo);
            return this;
        }

        public IEnumerable<PartitionInfo> FavoriteProjects()
        {
            return _favoriteProjects;
        }

        /// <summary>
        /// Appends to any favourites already present rather than replacing them, and creates the
        /// FavoriteProjects set on the first call.
        /// </summary>
        public StartHostInfo FavoriteProjects(IEnumerable<PartitionInfo> favoriteProjects)
        {
			if (_favoriteProjects == null) 
            {
                _favoriteProjects = new PropertiedCollection<PartitionInfo>(Properties.New("FavoriteProjects"));
            }

			_favoriteProjects.AddRange(favoriteProjects);
			return this;
		}

        public MessagesInfo MessagesInfo()
        {
            return _messagesInfo;
        }

        /// <summary>
        /// Same pattern as ActionFlyoutSettings: the child MessagesInfo set and the cached object
        /// are updated together.
        /// </summary>
        public StartHostInfo MessagesInfo(MessagesInfo messagesInfo)
        {
            Properties.Properties(Names.MessagesInfo, (messagesInfo == null) ? null : messagesInfo.Properties);
            _messagesInfo = messagesInfo;
            return this;
        }

        public ActiveTasksInfo ActiveTasksInfo()
        {
            return _activeTasksInfo;
        }

        /// <summary>
        /// Stored as Newtonsoft JSON text rather than as a child set; a null argument is written as
        /// the text null, which reads back as null on load.
        /// </summary>
        public StartHostInfo ActiveTasksInfo(ActiveTasksInfo activeTasksInfo)
        {
            Properties.String("ActiveTasksInfo", JsonConvert.SerializeObject(activeTasksInfo));
            _activeTasksInfo = activeTasksInfo;
            return this;
        }

		public Navigation Navigation()
		{
			return _navigation;
		}

		/// <summary>
		/// Caches the object and stores its property set as the child Navigation, or null when none
		/// is given.
		/// </summary>
		public StartHostInfo Navigation(Navigation navigation)
		{
			_navigation = navigation;
			Properties.Properties("Navigation", navigation == null ? null : navigation.Properties);
			return this;
		}

        /// <summary>
        /// The only collection getter here that falls back to an empty sequence instead of
        /// returning null.
        /// </summary>
        public IEnumerable<AppConfigurationContainer> ConfigurationContainers()
        {
            return _configurationContainers ?? Enumerable.Empty<AppConfigurationContainer>();
        }

        public StartHostInfo ConfigurationContainer(AppConfigurationContainer configurationContainer)
        {
            if (_configurationContainers == null)
            {
                _configurationContainers = new AppConfigurationContainerCollection(Properties.New("ConfigurationContainers"));
            }

            _configurationContainers.Add(configurationContainer);
            return this;
        }

        /// <summary>
        /// Returns null when nothing is stored, because LongOrDefault is given null as its default.
        /// </summary>
        public long? ActiveTaskListPartitionId()
        {
            return Properties.LongOrDefault("ActiveTaskListPartitionId", null);
        }

        public StartHostInfo ActiveTaskListPartitionId(long? activeTaskListPartitionId)
        {
            Properties.Long("ActiveTaskListPartitionId", activeTaskListPartitionId);
            return this;
        }

        /// <summary>
        /// Reads the JSON text and returns null when it is missing or empty.
        /// </summary>
        public ActivityInfoBatch ActivityInfoBatch()
        {
			string json = Properties.String("ActivityInfoBatch");

			if (string.IsNullOrEmpty(json)) return null;

			// TypeNameHandling.Objects reads the $type names the setter writes, so derived objects
			// in the batch come back as their own types; the binder taken from AsyncServiceCall's
			// settings maps those names to types.
			return JsonConvert.DeserializeObject<ActivityInfoBatch>(json, new JsonSerializerSettings {TypeNameHandling = TypeNameHandling.Objects, SerializationBinder = alnevan.galnelio.service.AsyncServiceCall.JsonSettings.SerializationBinder});
        }

        public StartHostInfo ActivityInfoBatch(ActivityInfoBatch batch)
        {
			// A null batch stores a null string, which the getter above turns back into null.
			if (batch == null) 
			{
				Properties.String("ActivityInfoBatch", (string)null);
                return this;
			}

			// Writes $type names for every object, so the getter can restore derived types.
			Properties.String("ActivityInfoBatch", JsonConvert.SerializeObject(batch, new JsonSerializerSettings {TypeNameHandling = TypeNameHandling.Objects}));

			return this;
        }

        public StartHostInfo()
            : base("StartHostInfo")
        {
        }

        public StartHostInfo(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
        #endregion

        /// <summary>
        /// Rebuilds the cached fields from stored data. Most fields are replaced only when their
        /// data exists and keep any earlier value otherwise; Domains and FavoriteProjects are set
        /// to null when their sets are absent.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var domainAppInfos = Properties.Properties(Names.DomainAppInfos);
            if (domainAppInfos != null)
            {
                _domainAppInfos = new DomainAppInfoCollection(domainAppInfos);
            }

            var appAccountDatas = Properties.Properties(Names.AppAccountDatas);
            if (appAccountDatas != null)
            {
                _appAccountDatas = new AppAccountDataCollection(appAccountDatas);
            }

            var actionFlyoutSettings = Properties.Properties(Names.ActionFlyoutSettings);
            if (actionFlyoutSettings != null)
            {
                _actionFlyoutSettings = new ActionFlyoutSettings(actionFlyoutSettings);
            }

            var recentAppGroups = Properties.Properties(Names.RecentAppGroups);
            if (recentAppGroups != null)
            {
                _recentAppGroups = new RecentAppGroupsCollection(recentAppGroups);
            }

            _domains = Properties.Properties("Domains")?.ToPropertiedCollection<StartDomainInfo>();
            _favoriteProjects = Properties.Properties("FavoriteProjects")?.ToPropertiedCollection<PartitionInfo>();

            var messagesInfo = Properties.Properties(Names.MessagesInfo);
            if (messagesInfo != null)
            {
                _messagesInfo = new MessagesInfo(messagesInfo);
            }

            // ActiveTasksInfo is plain JSON text read without type names, unlike
            // ActivityInfoBatch.
            var activeTasksInfo = Properties.String("ActiveTasksInfo");
            if (activeTasksInfo != null)
            {
                _activeTasksInfo = JsonConvert.DeserializeObject<ActiveTasksInfo>(activeTasksInfo);
            }

            var configurationContainers = Properties.Properties("ConfigurationContainers");
            if (configurationContainers != null)
            {
                _configurationContainers = new AppConfigurationContainerCollection(configurationContainers);
            }

			var navigation = Properties.Properties("Navigation");
			if (navigation != null)
			{
				_navigation = new Navigation(navigation);
			}
        }

        #region Non-Public Members
        DomainAppInfoCollection _domainAppInfos;
        AppAccountDataCollection _appAccountDatas;

        ActionFlyoutSettings _actionFlyoutSettings;
        RecentAppGroupsCollection _recentAppGroups;
        PropertiedCollection<StartDomainInfo> _domains;
        PropertiedCollection<PartitionInfo> _favoriteProjects;
        MessagesInfo _messagesInfo;
        ActiveTasksInfo _activeTasksInfo;
        AppConfigurationContainerCollection _configurationContainers;
		Navigation _navigation;

        #endregion

        /// <summary>
        /// Storage keys shared by the setters and onPropertiesSet so both use the same names; other
        /// keys are written inline as string literals.
        /// </summary>
        static class Names
        {
            public const string DomainAppInfos = "DomainAppInfos";
            public const string AppAccountDatas = "AppAccountDatas";
            public const string ActionFlyoutSettings = "ActionFlyoutSettings";
            public const string RecentAppGroups = "RecentAppGroups";
            public const string MessagesInfo = "MessagesInfo";
            public const string List = "List";
        }
    }
}
