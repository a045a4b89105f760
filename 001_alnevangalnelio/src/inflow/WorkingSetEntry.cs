/*
 * Record of where a working-set item came from: the source name, source key and id, parent key and
 * id, the id of the resulting entity, and the IsPrimary flag. The setters are protected, so only
 * the constructor and subclasses change these values.
 */
namespace alnevan.galnelio.inflow
{
    public class WorkingSetEntry
    {
        public string Key { get; protected set; }
        public long Id { get; protected set; }
        public string ParentKey { get; protected set; }
        public long ParentId { get; protected set; }
        public long EntityId { get; protected set; }
        public string SourceName { get; protected set; }
        public bool IsPrimary { get; protected set; }

        public WorkingSetEntry(string sourceName, string key, string parentKey, long id, long entityId, long parentId, bool isPrimary)
        {
            SourceName = sourceName;
            Key = key;
            ParentKey = parentKey;
            ParentId = parentId;
            Id = id;
            EntityId = entityId;
            IsPrimary = isPrimary;
        }
    }
}
