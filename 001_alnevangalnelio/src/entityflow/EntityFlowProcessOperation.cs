using System.ComponentModel;

using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Entity Flow's operation directive
    /// </summary>
    [Bindable(true)]
    public class EntityFlowProcessOperation : Directive
    {

        #region Names

        /// <summary>
        /// The property names in the operation tree. The operation collection's factory uses them
        /// to choose which directive type to create.
        /// </summary>
        public static class Names
        {
            public const string Operations = "Operations";
            public const string Map = "Map";
            public const string Cost = "Cost";
            public const string Items = "Items";
            public const string Target = "Target";
            public const string Variables = "Variables";
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowProcessOperation</b> class.
        /// </summary>
        public EntityFlowProcessOperation() : base("EntityFlowProcessOperation")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowProcessOperation</b> class
        /// with a <b>PropertyCollection</b>.
        /// </summary>
        /// <param name="properties">The property collection for this instance to use.</param>
        public EntityFlowProcessOperation(PropertyCollection properties) : base(properties)
        {

        }
        #endregion
    }
}
