using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// The enumeration contains a list of methods how a target partition is resolved before
    /// an item is about to be imported in the inflow operation.
    /// </summary>
    [Serializable]
    public enum ResolvePartitionType
    {
        /// <summary>
		/// Indicate the partition will be resolved from the source entity.
		/// </summary>
        Default,

        /// <summary>
        /// The partition will be resolved from the value in 'PartitionId' dynamic parameter. 
		/// </summary>
		/// <remarks>
		/// The dynamic parameter expression can be any valid expression ranging from a static
        /// value, a source property, or a script result value. Use PartitionId parameter name
        /// to defined the expression from the parameter widget's expr attribute.
		/// </remarks>
        ById,

        /// <summary>
        /// The partition will be resolved from the source entity Id.
		/// </summary>
        ByEntityId,

        /// <summary>
		/// The partition will be resolved from the value in 'PartitionPath' dynamic parameter. 
		/// </summary>
		/// <remarks>
		/// The dynamic parameter expression can be any valid expression ranging from a static
        /// value, a source property, or a script result value. Use PartitionPath parameter name
        /// to defined the expression from the parameter widget's expr attribute.
		/// </remarks>
        ByPath
    }
}
