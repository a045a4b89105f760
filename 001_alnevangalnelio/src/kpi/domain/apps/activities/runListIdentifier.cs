using System;

namespace alnevan.galnelio.kpi.domain.apps.activities
{
    /// <summary>
    /// Aspect activity for complex link functionality
    /// </summary>
    [Serializable]
    public enum runListIdentifier
    {
        /// <summary>
        /// None is 0, so lists are not identified by id unless this is set.
        /// </summary>
        None,
        ById
    }
}
