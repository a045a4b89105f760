/*
 * One incoming item of a source, identified by id or key, with a parent reference by id or key and
 * the entity it carries. Resolution and ParentResolution are computed on every read from the
 * current values through Resolve and ResolveParent.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.inflow
{
    public class SourceItem
    {
        public string Key { get; set; }
        public string ParentKey { get; set; }
        public long Id { get; set; }
        public long ParentId { get; set; }
        public Entity Entity { get; set; }
        public SourceItemResolution Resolution { get { return Resolve(this); } }
        public SourceItemResolution ParentResolution { get { return ResolveParent(this); } }
    
        public SourceItem()
        {   
            Entity = new Entity();
        }

        public SourceItem(string key, string parentKey, long id, long parentId, Entity entity)
        {
            Key = key;
            ParentKey = parentKey;
            Id = id;
            ParentId = parentId;
            Entity = entity;
        }

        /// <summary>
        /// The copy refers to the same Entity object as the original; only the ids and keys are
        /// separate values.
        /// </summary>
        public SourceItem(SourceItem item) : this(item.Key, item.ParentKey, item.Id, item.ParentId, item.Entity)
        {
        }

        public static SourceItemResolution Resolve(SourceItem sourceItem)
        {
            var resolution = SourceItemResolution.ByKey;
            // An id above zero wins over a key. Id 5 with Key "a" gives ById, Id 0 with Key "a"
            // gives ByKey, and Id 0 with an empty or null key gives None. Zero and negative ids
            // count as absent.
            if (sourceItem.Id > 0)
            {
                resolution = SourceItemResolution.ById;
            }
            else if (!string.IsNullOrEmpty(sourceItem.Key))
            {
                resolution = SourceItemResolution.ByKey;
            }
            else
            {
                resolution = SourceItemResolution.None;
            }

            return resolution;
        }

        public static SourceItemResolution ResolveParent(SourceItem sourceItem)
        {
            var resolution = SourceItemResolution.ByKey;
            // Applies the same rule as Resolve to ParentId and ParentKey.
            if (sourceItem.ParentId > 0)
            {
                resolution = SourceItemResolution.ById;
            }
            else if (!string.IsNullOrEmpty(sourceItem.ParentKey))
            {
                resolution = SourceItemResolution.ByKey;
            }
            else
            {
                resolution = SourceItemResolution.None;
            }

            return resolution;
        }
    }
}
