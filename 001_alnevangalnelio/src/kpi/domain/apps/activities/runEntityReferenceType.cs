using System;

namespace alnevan.galnelio.kpi.domain.apps.activities
{
    /// <summary>
    /// The reference type used for Activities (or
    /// in general applications) to communicate item responses as a list.
    /// </summary>
    [Serializable]
    public enum runEntityReferenceType
    {
        /// <summary>
        /// Default reference type.
        /// </summary>
        Default,

        /// <summary>
        /// Only identifies a valid id in the list (unresolved)
        /// </summary>
        Id,

        /// <summary>
        /// Only identifies a resolved name in the list (unresolved).
        /// </summary>
        Identifier,

        /// <summary>
        /// Resolved into a valid kHub handle.
        /// </summary>
        Resolve
    }
}
