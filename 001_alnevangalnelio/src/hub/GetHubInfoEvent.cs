/*
 * Hub event that asks for hub info by app name, partition, hub info name and a best-match flag.
 * These request fields are stored in the property collection. The answer is a HubInfo that is kept
 * both as a typed object and as a nested property collection. onPropertiesSet rebuilds the typed
 * HubInfo from that nested collection when the event is loaded from properties.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub
{
    public class GetHubInfoEvent : HubEvent<GetHubInfoEvent>
    {
        private HubInfo _hubInfo;

        public override string EventName { get { return  Names.GetHubInfo; } }

        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public GetHubInfoEvent AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        /// <summary>
        /// Hides the inherited nullable PartitionId() with a read that returns a non-nullable long.
        /// </summary>
        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        public GetHubInfoEvent PartitionId(long? partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        /// <summary>
        /// An absent key reads as false.
        /// </summary>
        public bool BestMatch()
        {
            return Properties.BoolOrDefault(Names.BestMatch, false).Value;
        }

        public GetHubInfoEvent BestMatch(bool? bestmatch)
        {
            Properties.Bool(Names.BestMatch, bestmatch);
            return this;
        }

        public string HubInfoName()
        {
            return Properties.String(Names.HubInfoName);
        }

        public GetHubInfoEvent HubInfoName(string hubInfoName)
        {
            Properties.String(Names.HubInfoName, hubInfoName);
            return this;
        }

        public HubInfo Info()
        {
            return _hubInfo;
        }

        /// <summary>
        /// Stores the object and its properties together, so the returned info survives
        /// serialization.
        /// </summary>
        public GetHubInfoEvent Info(HubInfo info)
        {
            _hubInfo = info;
            Properties.Properties(Names.HubInfo, info.Properties);
            return this;
        }

        /// <summary>
        /// Uses a literal key instead of a Names constant.
        /// </summary>
        public string LogName()
        {
            return Properties.String("LogName");
        }

        public GetHubInfoEvent LogName(string logName)
        {
            Properties.String("LogName", logName);
            return this;
        }

        public GetHubInfoEvent()
            : base(Names.GetHubInfo)
        { }

        public GetHubInfoEvent(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// The label is the app name.
        /// </summary>
        public override string GetEventLabel()
        {
            return AppName();
        }

        /// <summary>
        /// If no nested HubInfo collection is present, the cached _hubInfo is left as it was.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var hubInfoPropColl = Properties.Properties(Names.HubInfo);
            if(hubInfoPropColl != null)
            {
                _hubInfo = new HubInfo(hubInfoPropColl);
            }
            
        }

        private static class Names
        {
            public const string GetHubInfo = "GetHubInfo";
            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
            public const string HubInfo = "HubInfo";
            public const string BestMatch = "BestMatch";
            public const string HubInfoName = "HubInfoName";
        }
    }
}
