/*
 * A bindable directive holding an ordered list of EntityFlowProcessOperation entries, mirrored in
 * the Operations sub-collection of its properties. Operations are added or removed fluently. The
 * collection is created on the first add, by IBuild.Prepare, or from loaded properties in
 * onPropertiesSet.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.entityflow
{
    [Bindable(true)]
    public class EntityFlowProcessDirective : Propertied, IBuild
    {
        public static class Names
        {
            public const string New = "New";
            public const string Existing = "Existing";
            public const string Operations = "Operations";
        }

        private EntityFlowProcessOperationCollection _operations;

        public EntityFlowProcessDirective(string name) : base(name)
        {
        }

		public EntityFlowProcessDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
            PropertyCollection entityFlowOperationCollectionPropertyCollection = Properties.Properties(Names.Operations);

            if (entityFlowOperationCollectionPropertyCollection != null)
			{
                _operations = new EntityFlowProcessOperationCollection(entityFlowOperationCollectionPropertyCollection);
			}
		}

        private void createOperations()
		{

            if (_operations == null)
			{
                _operations = new EntityFlowProcessOperationCollection(Properties.New(Names.Operations));
			}
		}

        public EntityFlowProcessDirective Operation(EntityFlowProcessOperation operation)
		{
            createOperations();
            _operations.Add(operation);
			return this;
		}

        /// <summary>
        /// Requires the operations collection to exist already, from an add, Prepare or a
        /// properties load; otherwise _operations is null and this call throws.
        /// </summary>
        public EntityFlowProcessDirective RemoveOperation(EntityFlowProcessOperation operation)
        {
            _operations.Remove(operation);
            return this;
        }

        /// <summary>
        /// Operations are exposed as directives; an empty sequence is returned instead of null when
        /// none exist.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Directive> Operations()
        {
            IOrdered<Directive> operations = _operations;
            return operations ?? OrderedHelper<Directive>.Empty;
        }

        /// <summary>
        /// Makes sure the Operations collection exists, even with no operations, before the
        /// directive is built.
        /// </summary>
        void IBuild.Prepare()
        {
            createOperations();
        }
    }
}
