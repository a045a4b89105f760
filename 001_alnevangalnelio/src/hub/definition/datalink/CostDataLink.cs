/*
 * Describes a cost data link that holds an ordered list of cost operations in a child collection
 * named Operations. onPropertiesSet rebuilds the wrapper from stored properties. Otherwise it is
 * created on demand when an operation is added or when Prepare runs.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive.cost;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class CostDataLink : DataLink
    {
        private static class Names
        {
            public const string Cost = "Cost";
            public const string Operations = "Operations";
        }

        private CostOperationCollection _operations;

        public CostDataLink()
            : base(Names.Cost)
        {
        }

        public CostDataLink(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Creates the Operations child only once, so later calls reuse the same wrapper and its
        /// contents.
        /// </summary>
        void createOperations()
        {
            if (_operations == null)
            {
                _operations = new CostOperationCollection(Properties.New(Names.Operations));
            }
        }

        [Bindable(true)]
        public IOrdered<CostOperation> Operations()
        {
            // Falls back to a shared empty ordered list, so callers get no null.
            return _operations ?? OrderedHelper<CostOperation>.Empty;
        }

        public CostDataLink Operation(CostOperation value)
        {
            createOperations();
            _operations?.Add(value);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var operations = Properties.Properties(Names.Operations);
            if (operations != null)
            {
                _operations = new CostOperationCollection(operations);
            }
        }

        protected override void Prepare()
        {
            // Creates the collection before the base preparation, so a prepared link carries an
            // Operations child even when no operation was added.
            createOperations();
            base.Prepare();
        }
    }
}
