/*
 * Holds layout settings for an item list: a display mode that reads as List when unset, and a
 * ShowAllItems flag that reads as false when unset. Both are stored directly in Properties, with
 * Layout as the object's own name.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsLayout : Propertied
    {
        [Bindable(true)]
        public ItemsLayoutMode Mode()
        {
            return Properties.EnumOrDefault<ItemsLayoutMode>(Names.Mode, ItemsLayoutMode.List);
        }

        /// <summary>
        /// Writes the enum through Properties.Enum, so even List is stored explicitly rather than
        /// left to the default.
        /// </summary>
        public ItemsLayout Mode(ItemsLayoutMode type)
        {
            Properties.Enum<ItemsLayoutMode>(Names.Mode, type);
            return this;
        }

        [Bindable(true)]
        public bool ShowAllItems()
        {
            return Properties.BoolOrDefault(Names.ShowAllItems, false).Value;
        }

        public ItemsLayout ShowAllItems(bool showAllItems)
        {
            Properties.Bool(Names.ShowAllItems, showAllItems);
            return this;
        }

        private static class Names
        {
            public const string ItemsLayout = "Layout";
            public const string Mode = "Mode";
            public const string ShowAllItems = "ShowAllItems";
        }

        public ItemsLayout() : base(Names.ItemsLayout)
        {


        }

        public ItemsLayout(PropertyCollection properties) : base(properties)
        {

        }
    }
}
