/*
 * Defines two field kinds for selecting cost item index entries. The query field stores a
 * selection mode, which reads SelectionMode.Default when unset. The items-field variant only
 * carries the same "CostItemIndexSelect" name. Each can be built empty or over an existing
 * property collection.
 */
using System.ComponentModel;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CostItemIndexSelect: QueryField<CostItemIndexSelect>, IAppPartReference
    {
        public override string Type { get => "CostItemIndexSelect"; }

        [Bindable(true)]
        public SelectionMode SelectionMode()
        {
            return Properties.EnumOrDefault("SelectionMode", alnevan.galnelio.hub.definition.visual.SelectionMode.Default);
        }
        
        public CostItemIndexSelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum("SelectionMode", selectionMode);
            return this;
        }

        public CostItemIndexSelect() : base("CostItemIndexSelect")
        {
        }

        public CostItemIndexSelect(PropertyCollection properties) : base(properties)
        {
        }
    }

    /// <summary>
    /// Has no members of its own. Everything it holds comes from ItemsField under the shared
    /// "CostItemIndexSelect" name.
    /// </summary>
    [Bindable(true)]
    public class CostItemIndexSelectItemsField: ItemsField<CostItemIndexSelectItemsField>
    {
        public CostItemIndexSelectItemsField() : base("CostItemIndexSelect")
        {
        }

        public CostItemIndexSelectItemsField(PropertyCollection properties) : base(properties)
        {
        }
    }
}
