/*
 * Carries a cost directive's items path, optional items condition and persistence flag, plus
 * ordered lists of cost asserts and cost operations. The condition and both lists are each backed
 * by a child property collection under their own key. They are rebuilt from stored properties in
 * onPropertiesSet and otherwise created on first use. IBuild.Prepare creates only the assert and
 * operation lists, so the items condition collection exists only after setItemsCondition or after
 * a load that found it.
 */
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class CostDirective : Directive<CostDirective>, IBuild
    {
        private static class Names
        {
            public const string Cost = "Cost";
            public const string Asserts = "Asserts";
            public const string ItemsPath = "ItemsPath";
            public const string ItemsCondition = "ItemsCondition";
            public const string Operations = "Operations";
        }

        private CostAssertCollection _asserts;
        private CostOperationCollection _operations;
        /// <summary>
        /// Holds at most one condition: setItemsCondition clears it before adding, and
        /// ItemsCondition() returns its first entry.
        /// </summary>
        private ConditionCollection _itemsConditions;

        public CostDirective()
            : base(Names.Cost)
        {
        }

        public CostDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true), PathEditor]
        public string ItemsPath()
        {
            return Properties.String(Names.ItemsPath);
        }

        public CostDirective ItemsPath(string value)
        {
            Properties.String(Names.ItemsPath, value);
            return this;
        }

        [Bindable(true)]
        public bool? DisablePersistence()
        {
            // Uses the literal key DisablePersistence, so the getter and the setter must keep the
            // same string.
            return Properties.BoolOrDefault("DisablePersistence");
        }

        public CostDirective DisablePersistence(bool? disablePersistence)
        {
            Properties.Bool("DisablePersistence", disablePersistence);
            return this;
        }

        public CostDirective ItemsCondition(Condition condition)
        {
            setItemsCondition(condition);
            return this;
        }

        [Bindable(true)]
        public Condition ItemsCondition()
        {
            var conditions = _itemsConditions;

            // Null when the collection was never created. FirstOrDefault also gives null when the
            // collection exists but is empty, for example after setItemsCondition(null).
            return conditions?.FirstOrDefault();
        }

        /// <summary>
        /// Reuses the existing collection by clearing it instead of building a new one, so the
        /// ItemsCondition child collection is created only once. Example: setItemsCondition(a) then
        /// setItemsCondition(b) leaves only b, and a later null leaves the collection empty.
        /// </summary>
        public void setItemsCondition(Condition condition)
        {
            if (_itemsConditions == null)
            {
                _itemsConditions = new ConditionCollection(Properties.New(Names.ItemsCondition));
            }
            else
            {
                _itemsConditions.Clear();
            }

            if (condition != null)
            {
                _itemsConditions.Add(condition);
            }
        }

        private void createAsserts()
        {
            if (_asserts == null)
            {
                _asserts = new CostAssertCollection(Properties.New(Names.Asserts));
            }
        }


        [Bindable(true)]
        public IOrdered<CostAssert> Asserts()
        {
            return _asserts ?? OrderedHelper<CostAssert>.Empty;
        }

        public CostDirective Assert(CostAssert assert)
        {
            createAsserts();

            // Asserts are appended in call order, with no check for duplicates.
            _asserts.Add(assert);

            return this;
        }

        private void createOperations()
        {
            if (_operations == null)
            {
                _operations = new CostOperationCollection(Properties.New(Names.Operations));
            }
        }

        [Bindable(true), IsSorted(false)]
        public IOrdered<CostOperation> Operations()
        {
            return _operations ?? OrderedHelper<CostOperation>.Empty;
        }

        public CostDirective Operation(CostOperation value)
        {
            createOperations();

            _operations.Add(value);

            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var asserts = Properties.Properties(Names.Asserts);

            if (asserts != null)
            {
                _asserts = new CostAssertCollection(asserts);
            }

            var operations = Properties.Properties(Names.Operations);

            if (operations != null)
            {
                _operations = new CostOperationCollection(operations);
            }

            // The stored condition collection is wrapped as it is, so if it held several entries
            // ItemsCondition() still returns only the first.
            var condition = Properties.Properties(Names.ItemsCondition);

            if (condition != null)
            {
                _itemsConditions = new ConditionCollection(condition);
            }
        }

        void IBuild.Prepare()
        {
            createAsserts();
            createOperations();
        }
    }
}
