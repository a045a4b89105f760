using System;

namespace alnevan.galnelio.entity.data.calculated
{
    /// <summary>
    /// Specifies the type of trigger for calculations
    /// </summary>
    [Flags]
    public enum CalculatedTriggerType
    {
        /// <summary>
        /// Calculations that are triggered by an update to a number attribute on the partition
        /// </summary>
        Default = 0,

        /// <summary>
        /// Calculations that are triggered by an update to a number attribute on the partition
        /// </summary>
        Attribute = 1,

        /// <summary>
        /// Calculations that are triggered by an update to a number attribute on a related partition - requires a link attribute
        /// </summary>
        ChildAttribute = 2,

        /// <summary>
        /// Calculations that are triggered by the addition of a child with a required related child link attribute - requires a link attribute
        /// </summary>
        ChildPartitionAdded = 4,

        /// <summary>
        /// Calculations that are triggered by the removal of a child with a required related child link attribute - requires a link attribute
        /// </summary>
        ChildPartitionRemoved = 8,
        /// <summary>
        /// Calculations that are triggered by the addition or removal of a child with a required related child link attribute - requires a link attribute
        /// </summary>
        ChildPartitionUpdated = 16
    }
}
