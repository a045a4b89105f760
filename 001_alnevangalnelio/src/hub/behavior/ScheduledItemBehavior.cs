/*
 * A persist behavior with no settings of its own. Its constructors store the bitwise OR of
 * PrePersist and PostPersist as its phase, so one value names both phases and any loaded phase is
 * replaced.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.behavior
{
    [Bindable(true)]
    public class ScheduledItemBehavior : PersistBehavior<ScheduledItemBehavior>
    {
        public static class Names
        {
            public const string ScheduledItem = "ScheduledItem";
        }

        public ScheduledItemBehavior() : base(Names.ScheduledItem) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist | alnevan.galnelio.hub.behavior.PersistPhase.PostPersist); }
        public ScheduledItemBehavior(PropertyCollection properties) : base(properties) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist | alnevan.galnelio.hub.behavior.PersistPhase.PostPersist); }
    }
}
