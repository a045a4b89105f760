/*
 * A persist behavior, fixed to the PrePersist phase by both constructors, that holds an items path
 * and two flags choosing whether task items and summary items are included. Unset values fall back
 * to defaults in the getters rather than being stored.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.behavior
{
    [Bindable(true)]
    public class SetIsCountedDisabledBehavior : PersistBehavior<SetIsCountedDisabledBehavior>
    {
        public static class Names
        {
            public const string SetIsCountedDisabled = "SetIsCountedDisabled";
            public const string AttributeName = "AttributeName";
            public const string Items = "Items";
        }

        public SetIsCountedDisabledBehavior() : base(Names.SetIsCountedDisabled) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist); }
        public SetIsCountedDisabledBehavior(PropertyCollection properties) : base(properties) { this.PersistPhase(alnevan.galnelio.hub.behavior.PersistPhase.PrePersist); }

        /// <summary>
        /// A null stored path falls back to "Items", so a fresh behavior reports "Items" until
        /// ItemsPath is set.
        /// </summary>
        public string ItemsPath() => Properties.String("ItemsPath") ?? Names.Items;
        public SetIsCountedDisabledBehavior ItemsPath(string path)
        {
            Properties.String("ItemsPath", path);
            return this;
        }

        /// <summary>
        /// Both flags default to true, so every item kind is included unless it is turned off
        /// explicitly.
        /// </summary>
        public bool IncludeTaskItems() => Properties.BoolOrDefault("IncludeTaskItems", true).Value;
        public SetIsCountedDisabledBehavior IncludeTaskItems(bool value)
        {
            Properties.Bool("IncludeTaskItems", value);
            return this;
        }

        public bool IncludeSummaryItems() => Properties.BoolOrDefault("IncludeSummaryItems", true).Value;
        public SetIsCountedDisabledBehavior IncludeSummaryItems(bool value)
        {
            Properties.Bool("IncludeSummaryItems", value);
            return this;
        }
    }
}
