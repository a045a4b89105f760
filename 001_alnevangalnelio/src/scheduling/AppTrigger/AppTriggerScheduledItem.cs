/*
 * A scheduled item that carries a TriggerId; its constructor fixes EntityDef to this item's entity
 * definition string.
 */
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.scheduling.AppTrigger
{
    public class AppTriggerScheduledItem : ScheduledItem
    {
        public long TriggerId { get; set; }

        public AppTriggerScheduledItem()
        {
            this.EntityDef = "alnevan_Scheduling.alnevan_AppTriggerScheduledItem";
        }
    }
}
