using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// Defines boundary for building transaction
    /// </summary>
    [Serializable] 
    public enum InflowTransactionScope
    {
        /// <summary>
        /// Use the default as specified by Inflow engine
        /// </summary>
        Default,

        /// <summary>
        /// Build transaction across inflow operations allow extracting
        /// unsaved entity values
        /// </summary>
        Global,

        /// <summary>
        /// Build transaction within inflow operation so all entity updates
        /// are saved at the end of the operation
        /// </summary>
        Operation
    }
}
