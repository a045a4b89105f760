using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// These enumeration represents how to treat new entitiess if versioned
    /// exceptions occurred for example
    /// </summary>
    [Serializable]
    public enum NewEntityPolicy
    {
        /// <summary>
        /// Apply default which is to allow new enities
        /// </summary>
        Default,

        /// <summary>
        /// Disallow new entity creation and indicate it as skipped source
        /// </summary>
        Skip,

        /// <summary>
        /// An error in case if a new entity was about to get
        /// created versioned exceptions occurred for example
        /// </summary>
        Error
    }
}
