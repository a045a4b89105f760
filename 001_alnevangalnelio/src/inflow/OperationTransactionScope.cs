using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// Defines boundary for building transaction
    /// </summary>
    [Serializable] 
    public enum OperationTransactionScope
    {
        /// <summary>
        /// Use the default as specified by Inflow engine
        /// </summary>
        Default,

        /// <summary>
        /// Build transaction within inflow operation so all entity updates
        /// are saved at the end of the operation
        /// </summary>
        Operation,

        /// <summary>
        /// Build transaction within the individual item iteration and commit
        /// the transaction immediated afterwards
        /// </summary>
        Item
    }
}
