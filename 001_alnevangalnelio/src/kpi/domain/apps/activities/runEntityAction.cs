using System;

namespace alnevan.galnelio.kpi.domain.apps.activities
{
    /// <summary>
    /// Provide a defaulted policy in case we need to change the default for more complex outcomes than
    /// number and object reference will provide.
    /// </summary>
    [Serializable]
    public enum runEntityAction
    {
        /// <summary>
        /// Default is 0, so an unset value is neither Add, Update nor Remove.
        /// </summary>
        Default,
        Add,
        Update,
        Remove
    }
}
