/*
 * Hub event named "SetConfig" whose settings are all stored in Properties: AppName, an optional
 * PartitionId, ActiveDefinitionName and a list of EnabledDefinitions names. Each setter writes its
 * property and returns this, so calls chain from a new SetConfigEvent. The event label is the
 * AppName, or "" when none is set.
 */
using System.Collections.Generic;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.config
{
    public class SetConfigEvent : HubEvent<SetConfigEvent>
    {
        private static class Names
        {
            public const string SetConfigEvent = "SetConfig";

            public const string AppName = "AppName";
            public const string PartitionId = "PartitionId";
            public const string ActiveDefinitionName = "ActiveDefinitionName";
            public const string EnabledDefinitions = "EnabledDefinitions";
        }

        private HubConfigInfo _hubConfigInfo;

        public override string EventName => Names.SetConfigEvent;

        public string AppName() => Properties.String(Names.AppName);
        public SetConfigEvent AppName(string appName) { Properties.String(Names.AppName, appName); return this; }
        /// <summary>
        /// Returns null when no partition id is stored, not 0.
        /// </summary>
        public long? PartitionId() => Properties.LongOrDefault(Names.PartitionId, default(long?));
        public SetConfigEvent PartitionId(long? partitionId) { Properties.Long(Names.PartitionId, partitionId); return this; }
        
        public string ActiveDefinitionName() => Properties.String(Names.ActiveDefinitionName);
        public SetConfigEvent ActiveDefinitionName(string activeDefinitionName) { Properties.String(Names.ActiveDefinitionName, activeDefinitionName); return this; }

        /// <summary>
        /// Reads the names back from Properties with the same false flag that the setter uses when
        /// writing them.
        /// </summary>
        public IEnumerable<string> EnabledDefinitions() => Properties.Strings(Names.EnabledDefinitions, false);
        public SetConfigEvent EnabledDefinitions(IEnumerable<string> enabledDefinitions) { Properties.Strings(Names.EnabledDefinitions, enabledDefinitions, false); return this; }

        public SetConfigEvent() : base(Names.SetConfigEvent)
        {
        }

        public SetConfigEvent(PropertyCollection properties) : base(properties)
        {
        } 
        
        /// <summary>
        /// The ?? "" means the label is never null, even without an AppName.
        /// </summary>
        public override string GetEventLabel()
        {
            return AppName() ?? "";
        }
    }
}
