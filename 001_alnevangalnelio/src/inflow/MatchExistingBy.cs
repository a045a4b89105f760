using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// These enumeration represents the different ways how existing entity is
    /// resolved
    /// </summary>
    [Serializable] 
    public enum MatchExistingBy
    {
        /// <summary>
        /// Default has no doc comment and is a separate value from None. None skips matching, so
        /// new entities are always created. Reordering the members shifts their stored numbers.
        /// </summary>
        Default,

        /// <summary>
        /// Indicate that the existing entity will not be resolved. New entities
        /// will always be created/applied
        /// </summary>
        None,

        /// <summary>
        /// Resolve existing entity by attribute input
        /// </summary>
        Attribute,

        /// <summary>
        /// Resolve existing entity by Id as provided in the source
        /// </summary>
        Id,

        /// <summary>
        /// Resolve existing entity by running a query in the data source
        /// </summary>
        DataSource,

        /// <summary>
        /// Resolve existing entity by executing a script;
        /// </summary>
        /// <remarks>
        /// The script can be any legitimate java script, the current source entity
        /// and its attribute can accessed via SourceEntity and SourceItem
        /// </remarks>
        Script
    }
}
