using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// The lineage attribute type indicator.
    /// </summary>
    [Serializable] 
    public enum LineageAttributeType
    {
        /// <summary>
        /// No lineage attribute type is specified.
        /// </summary>
        Default,

        /// <summary>
        /// Use child to parent relationship.
        /// </summary>
        ChildToParent,

        /// <summary>
        /// Use parent to child relationship.
        /// </summary>
        ParentToChild
    }
}
