/*
 * Carries the partition id, app name, entity key, action list name and entity definition name for
 * a menu item request; the constructor gives it an empty entity key so EntityKey is not null by
 * default.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.partition;
using alnevan.galnelio.ui;
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class EntityActionListMenuItemRequest
    {
        public long PartitionId { get; set; }
        public string AppName { get; set; }
        public EntityKey EntityKey { get; set; }
        public string EntityActionListName { get; set; }
        public string EntityDefName { get; set; }

        public EntityActionListMenuItemRequest()
        {
            this.EntityKey = new EntityKey();
        }
    }
}
