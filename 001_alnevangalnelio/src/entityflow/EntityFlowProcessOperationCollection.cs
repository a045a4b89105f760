using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.entityflow
{
    #region Operation Types
    /// <summary>
    /// Represents the allowable EntityFlow Process map operations
    /// </summary>
    [IsCollection(typeof(MapDirective), typeof(CostDirective), typeof(EntityFlowProcessItemsDirective))]
    #endregion
    public class EntityFlowProcessOperationCollection : PropertiedCollection<Directive>
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowPropertyCollection</b> class with operations with name.
        /// </summary>
        /// <param name="name">name for this instance.</param>
        public EntityFlowProcessOperationCollection(string name) : base(name, createOperation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowPropertyCollection</b> class with property collection supplied.
        /// </summary>
        /// <param name="properties">properties to associate with the instance.</param>
        public EntityFlowProcessOperationCollection(PropertyCollection properties) : base(properties, createOperation)
        {
        }

        /// <summary>
        /// Creates a new directive based on the provided property collection.
        /// </summary>
        /// <param name="properties">PropertyCollection that is that directive</param>
        /// <returns>Directive or null if default not needed</returns>
        private static Directive createOperation(PropertyCollection properties)
        {
            // The node's property name decides the concrete directive type, so renaming a tag here
            // breaks loading of saved maps.
            switch (properties.PropertyName)
            {
                case EntityFlowProcessOperation.Names.Map:
                    return new MapDirective(properties);
                case EntityFlowProcessOperation.Names.Cost:
                    return new CostDirective(properties);
                case EntityFlowProcessOperation.Names.Items:
                    return new EntityFlowProcessItemsDirective(properties);
                case EntityFlowProcessOperation.Names.Target:
                    return new EntityFlowProcessTargetDirective(properties);
                case EntityFlowProcessOperation.Names.Variables:
                    return new EntityFlowProcessVariablesDirective(properties);
                default:
                    // An unrecognised tag gives null, meaning no directive is built for that node.
                    return null;
            }
        }
        #endregion
    }
}
