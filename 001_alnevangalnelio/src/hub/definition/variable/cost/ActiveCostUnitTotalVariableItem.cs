/*
 * Configures a cost item that totals over selected entities. The Entities string is stored as a
 * key, and one optional items condition is kept in a child collection named ItemsCondition. The
 * condition collection is cached in a field. setItemsCondition builds it on first use and
 * onPropertiesSet rebuilds it from stored properties, so the getter reads what was last set or
 * loaded.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    [Bindable(true)]
    public class ActiveCostUnitTotalVariableItem : CostVariableItem
    {
        private ConditionCollection _itemsConditions;
        public new ActiveCostUnitTotalVariableItem Name(string name)
        {
            return (ActiveCostUnitTotalVariableItem)base.Name(name);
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

        public ActiveCostUnitTotalVariableItem Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        public ActiveCostUnitTotalVariableItem ItemsCondition(Condition condition)
        {
            setItemsCondition(condition);
            return this;
        }

        [Bindable(true)]
        public Condition ItemsCondition()
        {
            // Yields null when no condition collection exists or the collection holds no
            // condition.
            return _itemsConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Public, so callers can replace the condition without chaining. At most one condition is
        /// kept, because an existing collection is cleared first and a null argument leaves it
        /// empty.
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

        public ActiveCostUnitTotalVariableItem() : base(Names.ActiveCostUnitTotal) { }
        public ActiveCostUnitTotalVariableItem(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Rebuilds only when an ItemsCondition child is stored; otherwise the field keeps its
        /// current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var itemsConditionsProperties = Properties.Properties(Names.ItemsCondition);
            if (itemsConditionsProperties != null)
                _itemsConditions = new ConditionCollection(itemsConditionsProperties);
        
        }
        internal static class Names {
            public const string ActiveCostUnitTotal = "ActiveCostUnitTotal";
            public const string Name = "Name";
            public const string Entities = "Entities";
            public const string ItemsCondition = "ItemsCondition";
        }
    }
}
