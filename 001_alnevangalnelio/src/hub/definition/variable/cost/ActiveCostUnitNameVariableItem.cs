/*
 * Configures a cost variable item that selects a cost unit name by path. It also keeps a second
 * path for status and the entity type found at that status path. It extends CostVariableItem and
 * stores each setting under its own key. Its parameterless constructor names the collection
 * ActiveCostUnitName, the constant CostVariableItemCollection matches when rebuilding items.
 */
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable.cost {
    [Bindable(true)]
    public class ActiveCostUnitNameVariableItem : CostVariableItem{
        /// <summary>
        /// Sets the name and returns this item for chaining.
        /// </summary>
        public new ActiveCostUnitNameVariableItem Name(string name) {
            // The cast cannot fail because the base Name setter returns the same instance, which
            // is of this type. Hiding the method with new keeps chained calls typed as this class.
            return (ActiveCostUnitNameVariableItem)base.Name(name);
        }

        /// <summary>
        /// Path for selecting the CostUnit Name
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ActiveCostUnitNameVariableItem Path(string value)
        {
            var p = Properties;
            p.String(Names.Path, value);
            return this;
        }


        [Bindable(true), PathEditor] public string StatusPath()
        {
            return Properties.String(Names.StatusPath);

        }

        /// <summary>
        /// StatusPath and StatusEntityType are independent keys; setting one does not set or clear
        /// the other.
        /// </summary>
        public ActiveCostUnitNameVariableItem StatusPath(string value)
        {
            Properties.String(Names.StatusPath, value);
            return this;
        }

        /// <summary>
        /// EntityType at StatusPath.  Default is Document.
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public EntityType StatusEntityType()
        {
            return Properties.EnumOrDefault(Names.StatusEntityType, EntityType.Document);

        }

        public ActiveCostUnitNameVariableItem StatusEntityType(EntityType entityType)
        {
            Properties.Enum(Names.StatusEntityType, entityType);
            return this;

        }

        public ActiveCostUnitNameVariableItem() : base(Names.ActiveCostUnitName) { }
        public ActiveCostUnitNameVariableItem(PropertyCollection properties) : base(properties) { }

        internal static class Names {
            public const string ActiveCostUnitName = "ActiveCostUnitName";
            public const string Name = "Name";
            public const string Path = "Path";
            public const string StatusPath = "StatusPath";
            public const string StatusEntityType = "StatusEntityType";
        }
    }
}
