/*
 * Working-set entry for entity data, adding a hub step behavior and a hub path to the inherited
 * source, key, id and parent fields.
 */
using alnevan.galnelio.hub;

namespace alnevan.galnelio.inflow
{
    public class HubWorkingSetEntry : WorkingSetEntry
    {
        public WorkingSetEntryHubStepInflowBehavior InflowStepBehavior { get; set; }
        public HubPath HubPath { get; set; }
        public HubWorkingSetEntry(string sourceName, string key, string parentKey, long id, long entityId, long parentId, bool isPrimary) : base(sourceName, key, parentKey, id, entityId, parentId, isPrimary)
        {
            SourceName = sourceName;
            Key = key;
            ParentKey = parentKey;
            ParentId = parentId;
            Id = id;
            EntityId = entityId;
            IsPrimary = isPrimary;
        }

        public override string ToString()
        {
            // Id and IsPrimary are left out of the text, and EntityId shows 0 for entries built by
            // WorkingSet.AddEntry.
            return string.Format("Source {0} Key '{1}' ParentKey '{2}' EntityId {3} ParentId {4}", SourceName, Key, ParentKey, EntityId, ParentId);
        }
    }
}
