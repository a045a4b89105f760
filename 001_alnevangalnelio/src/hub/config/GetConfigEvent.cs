/*
 * Carries a GetConfig hub event request and its results in one property collection. Request values
 * (app name, whether to load config view infos, partition id) are read and written straight
 * through Properties, and the fluent setters return the event. Results are kept twice: as typed
 * objects in private fields and as nested property blocks. That way an event rebuilt from a
 * PropertyCollection gets its typed results back through onPropertiesSet.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.config
{
    public class GetConfigEvent : HubEvent<GetConfigEvent>
    {
        #region Properties

        public override string EventName
        {
            get { return "GetConfig"; }
        }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public GetConfigEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public bool LoadConfigViewInfos()
        {
            // A missing LoadConfigViewInfos value reads as false.
            return Properties.BoolOrDefault(Names.LoadConfigViewInfos, false).Value;
        }

        public GetConfigEvent LoadConfigViewInfos(bool loadConfigViewInfos)
        {
            Properties.Bool(Names.LoadConfigViewInfos, loadConfigViewInfos);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        public GetConfigEvent PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        #endregion

        #region Results
    
        HubConfigInfo _hubConfigInfo;
        public HubConfigInfo Info()
        {
            return _hubConfigInfo;
        }

        /// <summary>
        /// Stores the info's property block under the HubConfigInfo key, which is the same literal
        /// onPropertiesSet reads back, and caches the object for Info().
        /// </summary>
        public GetConfigEvent Info(HubConfigInfo info)
        {
            Properties.Properties("HubConfigInfo", info.Properties);
            _hubConfigInfo = info;
            return this;
        }

        HubConfigViewInfoCollection _hubConfigViewInfos;
        public IOrdered<HubConfigViewInfo> ConfigViewInfos()
        {
            // Until a view info is added or loaded the field is null, so callers get an empty
            // ordered set rather than null.
            IOrdered<HubConfigViewInfo> infos = _hubConfigViewInfos;
            return infos ?? OrderedHelper<HubConfigViewInfo>.Empty;
        }

        public GetConfigEvent ConfigViewInfo(HubConfigViewInfo hubConfigViewInfo)
        {
            // The backing collection is created on the first add, inside a new ConfigViewInfos
            // block, so later adds append to that same block.
            if (_hubConfigViewInfos == null)
                _hubConfigViewInfos = new HubConfigViewInfoCollection(Properties.New(Names.ConfigViewInfos));
            _hubConfigViewInfos.Add(hubConfigViewInfo);
            return this;
        }

        #endregion

        private static class Names
        {
            public const string GetConfigEvent = "GetConfig";
            public const string AppName = "AppName";
            public const string ConfigViewInfos = "ConfigViewInfos";
            public const string LoadConfigViewInfos = "LoadConfigViewInfos";
            public const string PartitionId = "PartitionId";
        }
        public GetConfigEvent() : base("GetConfig")
        {
        }

        public GetConfigEvent(PropertyCollection properties) : base(properties)
        {
        }

        public override string GetEventLabel()
        {
            // A missing app name gives an empty label rather than null.
            return AppName() ?? "";
        }

        protected override void onPropertiesSet()
        {
            // Rebuilds the cached result objects from their nested blocks once the properties are
            // set; an absent block leaves its field untouched.
            base.onPropertiesSet();

            var hubConfigInfoProperties = Properties.Properties("HubConfigInfo");
            if (hubConfigInfoProperties != null)
                _hubConfigInfo = new HubConfigInfo(hubConfigInfoProperties);

            var configViewInfoProperties = Properties.Properties(Names.ConfigViewInfos);
            if (configViewInfoProperties != null)
                _hubConfigViewInfos = new HubConfigViewInfoCollection(configViewInfoProperties);
        }
    }
}
