using System.ComponentModel;

using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Provides administrative control for the EntityFlow Variables Directive
    /// </summary>
    [Bindable(true)]
    public class EntityFlowProcessVariablesDirective : VariablesDirective
    {
        #region Properties
        /// <summary>
        /// The entity flow variable options
        /// </summary>
        private EntityFlowVariableOptions _options;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowVariablesDirective</b> class.
        /// </summary>
        public EntityFlowProcessVariablesDirective()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowVariablesDirective</b> class.
        /// </summary>
        /// <param name="properties">The PropertyCollection of this instance.</param>
        public EntityFlowProcessVariablesDirective(PropertyCollection properties) : base(properties)
        {

        }
        #endregion

        #region EntityFlow
        /// <summary>
        /// Gets the entity flow variable options instance
        /// </summary>
        /// <returns>EntityFlowVariableOptions or null if not specified.</returns>
        public EntityFlowVariableOptions EntityFlow()
        {
            return _options;
        }

        /// <summary>
        /// Sets the entity flow variable options.
        /// </summary>
        /// <param name="entityFlow">The set of entity flow variable options</param>
        /// <returns>EntityFlowVariableDirective instance for fluent setting</returns>
        public EntityFlowProcessVariablesDirective EntityFlow(EntityFlowVariableOptions entityFlow)
        {
            _options = entityFlow;
            // The options' properties are added to this directive's property tree so they persist.
            // This dereferences entityFlow, so passing null throws.
            Properties.Add(entityFlow.Properties);
            return this;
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
            // Rebuilt from a loaded "EntityFlow" node, the same name that
            // EntityFlowVariableOptions uses by default.
            PropertyCollection options = Properties.Properties("EntityFlow");
            if (options != null)
            {
                _options = new EntityFlowVariableOptions(options);
            }
        }
        #endregion
    }
}
