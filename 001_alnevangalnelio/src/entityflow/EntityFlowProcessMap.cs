using System.ComponentModel;

using alnevan.galnelio;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.process.behavior;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Represents an entity flow process map.
    /// </summary>
    [Bindable(true)]
    public class EntityFlowProcessMap : Propertied, IBuild
    {
        #region Properties
        /// <summary>
        /// Behaviors this process map uses.
        /// </summary>
        private ProcessMapBehaviorCollection _behaviors;
        #endregion

        #region Names
        /// <summary>
        /// These tags are public so that loaders and related types can use the same node names.
        /// </summary>
        public static class Names
        {
            /// <summary>
            /// Process Map Tag
            /// </summary>
            public const string ProcessMap = "ProcessMap";
            /// <summary>
            /// Behaviors Tag
            /// </summary>
            public const string Behaviors = "Behaviors";
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>ProcessMap</b> class with name.
        /// </summary>
        /// <param name="name">name for this instance.</param>
        public EntityFlowProcessMap(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ProcessMap</b> class with property collection supplied.
        /// </summary>
        /// <param name="properties">properties to associate with the instance.</param>
        public EntityFlowProcessMap(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region Behaviors
        /// <summary>
        /// Behaviors this process map uses.
        /// </summary>
        /// <returns>Ordered set of behaviors. May be empty</returns>
        [Bindable(true)]
        public IOrdered<ProcessMapBehavior> Behaviors()
        {
            // Returns a shared empty sequence when no behaviours have been added or loaded, so
            // callers never get null.
            return _behaviors ?? OrderedHelper<ProcessMapBehavior>.Empty;
        }

        /// <summary>
        /// Called to add a Behavior to this process map
        /// </summary>
        /// <param name="behavior">Behavior to add</param>
        /// <returns>This entity flow  process map instance for fluent setter</returns>
        public EntityFlowProcessMap Behavior(ProcessMapBehavior behavior)
        {
            // The "Behaviors" node is created on first use, and behaviours are kept in the order
            // they are added.
            createBehaviors();
            _behaviors.Add(behavior);
            return this;
        }

        /// <summary>
        /// Creates the Behaviors container.
        /// </summary>
        private void createBehaviors()
        {
            if (_behaviors == null)
            {
                _behaviors = new ProcessMapBehaviorCollection(Properties.New(Names.Behaviors));
            }
        }
        #endregion

        #region Properties Set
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
            // Reattaches to a loaded "Behaviors" node. When it is absent the field stays null
            // until Behavior or Prepare creates it.
            PropertyCollection behaviors = Properties.Properties(Names.Behaviors);
            if (behaviors != null)
            {
                _behaviors = new ProcessMapBehaviorCollection(behaviors);
            }
        }
        #endregion

        #region IBuild
        /// <summary>
        /// Called to prepare the directive for possible use.
        /// </summary>
        void IBuild.Prepare()
        {
            // Makes sure the Behaviors container exists before use, even when it is empty.
            createBehaviors();
        }
        #endregion
    }
}
