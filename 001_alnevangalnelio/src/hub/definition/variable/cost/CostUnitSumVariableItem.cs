/*
 * Configures a cost item that sums one cost unit over selected entities. CostUnit and Entities are
 * stored as string keys, and one optional items condition is kept in a child collection named
 * ItemsCondition. The condition collection is cached in a field that setItemsCondition creates on
 * first use and onPropertiesSet rebuilds from stored properties, so the getter and the stored
 * child stay in step.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    [Bindable(true)]
    public class CostUnitSumVariableItem : CostVariableItem {
        private ConditionCollection _itemsConditions;
        public new CostUnitSumVariableItem Name(string name) {
            return (CostUnitSumVariableItem)base.Name(name);
        }

        [Bindable(true)]
        public string CostUnit()
        {
            return Properties.String(Names.CostUnit);
        }

        public CostUnitSumVariableItem CostUnit(string costUnit)
        {
            Properties.String(Names.CostUnit, costUnit);
            return this;
        }

        /// <summary>
        /// Entities to select
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string Entities()
        {
            return Properties.String(Names.Entities);
        }

        public CostUnitSumVariableItem Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        public CostUnitSumVariableItem ItemsCondition(Condition condition)
        {
            setItemsCondition(condition);
            return this;
        }

        [Bindable(true)]
        public Condition ItemsCondition()
        {
            // Null when no condition collection exists yet or the collection is empty.
            return _itemsConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Replaces rather than appends. An existing collection is cleared first, so at most one
        /// condition is held, and a null argument leaves none.
        /// </summary>
        public void setItemsCondition(Condition condition)
        {
            if (_itemsConditions == null)
                _itemsConditions = new ConditionCollection(Properties.New(Names.ItemsCondition));
            else
                _itemsConditions.Clear();
            if (condition != null)
                _itemsConditions.Add(condition);
        }

        /// <summary>
        /// The name CostUnitSum is the constant CostVariableItemCollection switches on when
        /// rebuilding stored items.
        /// </summary>
        public CostUnitSumVariableItem() : base(Names.CostUnitSum) { }
        public CostUnitSumVariableItem(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // With no stored ItemsCondition child, the field is left unchanged instead of being
            // reset.
            var itemsConditionsProperties = Properties.Properties(Names.ItemsCondition);
            if (itemsConditionsProperties != null)
                _itemsConditions = new ConditionCollection(itemsConditionsProperties);
        }
        internal static class Names {
            public const string CostUnitSum = "CostUnitSum";
            public const string CostUnit = "CostUnit";
            public const string Entities = "Entities";
            public const string ItemsCondition = "ItemsCondition";
        }
    }
}
