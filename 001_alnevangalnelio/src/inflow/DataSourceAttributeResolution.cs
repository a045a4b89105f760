using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// This enumeration is used to define how a non-reference source data source attribute
    /// should be resolved.
    /// </summary>
    [Serializable] 
    public enum DataSourceAttributeResolution
    {
        /// <summary>
        /// Use the built-in resolution mechanism.
        /// </summary>
        Default,

        /// <summary>
        /// Use the script processor to resolve the value.
        /// </summary>
        Script
    }
}
