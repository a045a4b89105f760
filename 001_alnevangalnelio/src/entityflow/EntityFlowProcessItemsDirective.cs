using System.ComponentModel;
using System.Linq;

using alnevan.galnelio;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Represents a Process Items Directive
    /// </summary>
    [Bindable(true)]
    public class EntityFlowProcessItemsDirective : Directive, IBuild
    {
        #region Properties
        /// <summary>
        /// Condition for processing items
        /// </summary>
        private ConditionCollection _itemsConditions;
        /// <summary>
        /// Items to be matched
        /// </summary>
        private EntityFlowProcessItemsMatching _matching;
        /// <summary>
        /// Process item operations
        /// </summary>
        private EntityFlowProcessOperationCollection _operations;
        #endregion
        #region Names
        /// <summary>
        /// All Process Items Names
        /// </summary>
        private static class Names
        {
            /// <summary>
            /// Process Items Tag
            /// </summary>
            public const string EntityFlowProcessItems = "Items";
        }
        #endregion Names

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>ProcessItemsDirective</b> class.
        /// </summary>
        public EntityFlowProcessItemsDirective() : base(Names.EntityFlowProcessItems)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ProcessItemsDirective</b> class.
        /// </summary>
        /// <param name="properties">property list to associate with the instance.</param>
        public EntityFlowProcessItemsDirective(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region FluentSetter
        /// <summary>
        /// Sets the condition for this item matching
        /// </summary>
        /// <param name="condition">The Entity Flow condition</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective ItemsCondition(Condition condition)
        {
            // Any condition already set is replaced rather than added to, so only one condition is
            // kept at a time.
            setItemsCondition(condition);
            return this;
        }

        /// <summary>
        /// Sets the name path relative to the source entities of the entities to process.
        /// </summary>
        /// <param name="entities">A dot notated expression identifying the source entities of the entities. An empty string is used to process the source entities.</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective FromEntities(string entities)
        {
            // Stored under the same "FromEntities" key that the getter reads, so the two stay in
            // step.
            Properties.String("FromEntities", entities);
            return this;
        }

        /// <summary>
        /// Sets the name path relative to the source document to process. E.g. "Item.Part".
        /// </summary>
        /// <param name="fromPath">Source path</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective FromPath(string fromPath)
        {
            Properties.String("FromPath", fromPath);
            return this;
        }

        /// <summary>
        /// Sets the target path to process to. E.g. "Item.Part".
        /// </summary>
        /// <param name="toPath">Target Path</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective ToPath(string toPath)
        {
            Properties.String("ToPath", toPath);
            return this;
        }

        /// <summary>
        /// Sets the name path relative to the target entities of the entities to process.
        /// </summary>
        /// <param name="entities">A dot notated expression identifying the target entities of the entities.</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective ToEntities(string entities)
        {
            Properties.String("ToEntities", entities);
            return this;
        }

        /// <summary>
        /// Sets the matching instructions
        /// </summary>
        /// <param name="matching">Matching instructions</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective Matching(EntityFlowProcessItemsMatching matching)
        {
            // The matching properties are written into this directive's own property tree so they
            // persist. The cached field is set too, so Matching() returns the same instance
            // without a reload.
            Properties.Properties("Matching", matching?.Properties);
            _matching = matching;
            return this;
        }

        /// <summary>
        /// onPropertiesSet() is used to initialize all the needed data after a Load
        /// is executed and Properties are set.  Typically Loaders are responsible for
        /// creating a new object and sticking it in the Collection. This in turns then
        /// results in onPropertiesSet being invoked.  The setting of Properties in this
        /// case is post creation.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // The cached wrappers are rebuilt from the loaded property tree. A section that is
            // absent leaves its field null, and the getters handle null with empty or default
            // results.
            PropertyCollection conds = Properties.Properties("ItemsCondition");
            if (conds != null)
            {
                _itemsConditions = new ConditionCollection(conds);
            }
            // The key comes from EntityFlowProcessOperation.Names so this reader and
            // createOperations use the same tag.
            PropertyCollection operations = Properties.Properties(EntityFlowProcessOperation.Names.Operations);
            if (operations != null)
            {
                _operations = new EntityFlowProcessOperationCollection(operations);
            }
            PropertyCollection matching = Properties.Properties("Matching");
            if (matching != null)
            {
                _matching = new EntityFlowProcessItemsMatching(matching);
            }
        }
        #endregion

        #region Operations
        /// <summary>
        /// Creates the Operations propertied collection.
        /// </summary>
        private void createOperations()
        {
            // Created lazily, so a directive with no operations adds no empty "Operations" node
            // until one is added or Prepare runs.
            if (_operations == null)
            {
                _operations = new EntityFlowProcessOperationCollection(Properties.New(EntityFlowProcessOperation.Names.Operations));
            }
        }

        /// <summary>
        /// Adds an operation
        /// </summary>
        /// <param name="operation">The operation to add</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective Operation(EntityFlowProcessOperation operation)
        {
            createOperations();
            _operations.Add(operation);
            return this;
        }

        /// <summary>
        /// Removes an operation
        /// </summary>
        /// <param name="operation">The operation to remove</param>
        /// <returns>This EntityFlowProcessItemsDirective instance for fluent setter</returns>
        public EntityFlowProcessItemsDirective RemoveOperation(EntityFlowProcessOperation operation)
        {
            // When no operation has ever been added there is nothing to remove, so the call does
            // nothing instead of throwing.
            _operations?.Remove(operation);
            return this;
        }

        /// <summary>
        /// Gets the ordered list of operations this Process Items handles.
        /// </summary>
        /// <returns>Ordered collection of operation commands</returns>
        [Bindable(true)]
        public IOrdered<Directive> Operations()
        {
            // Returns a shared empty sequence instead of null, so callers can enumerate it without
            // a null check.
            return _operations ?? OrderedHelper<Directive>.Empty;
        }
        #endregion

        #region IBuild
        /// <summary>
        /// Called to prepare the directive for possible use.
        /// </summary>
        void IBuild.Prepare()
        {
            // Makes sure the "Operations" container exists before the directive is used, even when
            // it has no operations.
            createOperations();
        }
        #endregion

        #region ItemsCondition
        /// <summary>
        /// Gets the condition for this item matching
        /// </summary>
        /// <returns>The Entity Flow condition</returns>
        [Bindable(true)]
        public Condition ItemsCondition()
        {
            // Only the first condition counts. The result is null when no condition was ever set
            // or the last one set was null.
            return _itemsConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the condition for item matching
        /// </summary>
        /// <param name="condition">The Entity Flow condition</param>
        public void setItemsCondition(Condition condition)
        {
            // The first call creates the "ItemsCondition" node, and later calls clear it, so the
            // collection holds at most one entry.
            if (_itemsConditions == null)
            {
                _itemsConditions = new ConditionCollection(Properties.New("ItemsCondition"));
            }
            else
            {
                _itemsConditions.Clear();
            }
            // Passing null clears the condition but leaves the empty "ItemsCondition" node in
            // place.
            if (condition != null)
            {
                _itemsConditions.Add(condition);
            }
        }
        #endregion

        #region FromEntities
        /// <summary>
        /// Gets the name path relative to the source entities of the entities to process.
        /// </summary>
        /// <returns>A dot notated expression identifying the source entities of the entities. An empty string is used to process the source entities.</returns>
        [Bindable(true)]
        [ExpressionEditor]
        public string FromEntities()
        {
            // An empty string means the source entities themselves are processed.
            return Properties.String("FromEntities");
        }        
        #endregion

        #region FromPath
        /// <summary>
        /// Gets the name path relative to the source document to process.
        /// </summary>
        /// <returns>Dot annotated expression relative to the source document</returns>
        [Bindable(true)]
        [PathEditor]
        public string FromPath()
        {
            return Properties.String("FromPath");
        }
        #endregion

        #region ToPath
        /// <summary>
        /// Gets the expression of the target path to process to.
        /// </summary>
        /// <returns>An expression that can be used to identify the target path.  A dot
        /// notated expression can be used to navigate from the current path.  If empty relative to the current target.
        /// </returns>
        [Bindable(true)]
        [PathEditor]
        public string ToPath()
        {
            return Properties.String("ToPath");
        }
        #endregion

        #region ToEntities
        /// <summary>
        /// Gets the name path relative to the target entities of the entities to process.
        /// </summary>
        /// <returns>A dot notated expression identifying the target entities of the entities.</returns>
        [Bindable(true)]
        [ExpressionEditor]
        public string ToEntities()
        {
            return Properties.String("ToEntities");
        }
        #endregion

        #region Matching
        /// <summary>
        /// Gets the control for Matching items
        /// </summary>
        /// <returns>Administrative flags for Matching</returns>
        [Bindable(true)]
        public EntityFlowProcessItemsMatching Matching()
        {
            // Null until Matching is set or a "Matching" section is loaded.
            return _matching;
        }
        #endregion
    }
}
