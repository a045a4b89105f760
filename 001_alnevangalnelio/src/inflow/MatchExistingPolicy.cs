using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// These enumeration represents how to treat existing entities if versioned
    /// exceptions occurred for example
    /// </summary>
    [Serializable]
    public enum MatchExistingPolicy
    {
        /// <summary>
        /// Apply default which is to skip the associated entity and load the exceptions
        /// </summary>
        Default, 

        /// <summary>
        /// Indicate that the existing entity is required. If not found,
        /// throws a version modification exception.
        /// </summary>
        RequiredError,

        /// <summary>
        /// Indicate that the existing entity is required. If not found,
        /// logs it in information log throws a information exception.
        /// </summary>
        RequiredIgnore,
    }
}
