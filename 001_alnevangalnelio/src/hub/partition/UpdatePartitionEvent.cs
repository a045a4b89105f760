/*
 * Hub event describing a partition change: an action, a set of allocation lineage ids, a list of
 * partition infos and optional source entity data, all kept in the event's property collection.
 * The partition infos are wrapped in a PartitionInfoCollection. That wrapper is created on the
 * first add, or rebuilt in onPropertiesSet when the event receives properties that already contain
 * them.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.partition
{
    public class UpdatePartitionEvent : HubEvent<UpdatePartitionEvent>
    {
        private static class Names
        {
            public const string UpdatePartitionEvent = "UpdatePartitionEvent";
            public const string PartitionInfos = "PartitionInfos";
            public const string PartitionAction = "PartitionAction";
            public const string SourceEntityDataStrings = "SourceEntityData";
            public const string SourceEntityDataPack = "SourceEntityDataPack";

            public const string AllocationLineageIds = "AllocationLineageIds";
        }

        public UpdatePartitionEvent() : base(Names.UpdatePartitionEvent) {}
        public UpdatePartitionEvent(PropertyCollection properties) : base(properties) {}
        public override string EventName => "UpdatePartition";

        public override string GetEventLabel()
        {
            // Labels the event by its hub path text, or by an empty string when there is no path.
            return this.HubPath()?.ToString() ?? "";
        }

        PartitionInfoCollection _partitionInfos;

        public PartitionAction PartitionAction() => Properties.Enum<PartitionAction>(Names.PartitionAction);
        public UpdatePartitionEvent PartitionAction(PartitionAction partitionAction)
        {
            Properties.Enum(Names.PartitionAction, partitionAction);
            return this;
        }

        public IEnumerable<long> AllocationLineageIds() => Properties.Longs(Names.AllocationLineageIds);
        /// <summary>
        /// Union merges the new id into the stored list without duplicates. Stored 3 and 5 plus 5
        /// stays 3, 5, while plus 7 gives 3, 5, 7.
        /// </summary>
        public UpdatePartitionEvent AllocationLineageId(long id) {
            Properties.Longs(Names.AllocationLineageIds, AllocationLineageIds().Union(new[] { id }));
            return this;
        }


        /// <summary>
        /// Returns an empty sequence rather than null before any partition is added or loaded.
        /// </summary>
        public IEnumerable<PartitionInfo> Partitions() => _partitionInfos ?? Enumerable.Empty<PartitionInfo>();
        public UpdatePartitionEvent Partition(PartitionInfo partitionInfo)
        {
            if (_partitionInfos == null)
            {
                _partitionInfos = new PartitionInfoCollection(Properties.New(Names.PartitionInfos));
            }
            _partitionInfos.Add(partitionInfo);
            return this;
        }

        protected override void onPropertiesSet()
        {
            // Base runs first so that Properties holds the new collection before the nested
            // PartitionInfos set is looked up.
            base.onPropertiesSet();
            var partitionInfos = Properties.Properties(Names.PartitionInfos);
            if (partitionInfos != null) {
                _partitionInfos = new PartitionInfoCollection(partitionInfos);
            }
        }


        public UpdatePartitionEvent SourceEntityData(EntityData sourceEntityData)
        {
            // The entity data is written under two keys, a strings key and a pack key, and the
            // getter reads it back through the same pair.
            Properties.EntityDatas(Names.SourceEntityDataStrings, Names.SourceEntityDataPack, sourceEntityData);
            return this;
        }


        public EntityData SourceEntityData()
        {
            // Returns the first stored entity, or null when none is stored.
            return Properties.EntityDatas(Names.SourceEntityDataStrings, Names.SourceEntityDataPack)?.FirstOrDefault();
        }


    }
}
