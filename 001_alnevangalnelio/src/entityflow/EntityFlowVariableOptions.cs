using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Provides control for entity flow variables
    /// </summary>
    public class EntityFlowVariableOptions : Propertied
    {
        #region Construct
        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowVariableOptions</b> class.
        /// </summary>
        public EntityFlowVariableOptions() : base("EntityFlow")
        {
        }

        /// <summary>
        /// Initializes a new instances of the <b>EntityFlowVariableOptions</b> class.
        /// </summary>
        /// <param name="properties">The PropertyCollection for this instance.</param>
        public EntityFlowVariableOptions(PropertyCollection properties) : base(properties)
        {
        }
        #endregion
        #region DataBinding
        /// <summary>
        /// Gets the set Data Binding type.
        /// </summary>
        /// <returns>Entity flow variable data binding</returns>
        public EntityFlowVariableDataBinding DataBinding()
        {
            // An unset or missing DataBinding gives EntityFlowVariableDataBinding.Default.
            return Properties.EnumOrDefault("DataBinding", EntityFlowVariableDataBinding.Default);
        }

        /// <summary>
        /// Sets the Data Binding mechanism for the variable.
        /// </summary>
        /// <param name="dataBinding">Data binding to use</param>
        /// <returns>EntityFlowVariableOptions instance for fluent setting</returns>
        public EntityFlowVariableOptions DataBinding(EntityFlowVariableDataBinding dataBinding)
        {
            Properties.Enum("DataBinding", dataBinding);
            return this;
        }
        #endregion
    }
}
