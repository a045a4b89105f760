using System;

namespace alnevan.galnelio.inflow
{
    /// <summary>
    /// The enumeration contains a list of methods of resolving an existing source item
    /// not by matching the value defined in source type
    /// </summary>
    /// <remarks>
    /// This enumeration type is only made available by the Web API
    /// 
    /// The resolution mode can be either can discreet mode in which case
    /// the resolution will do a match by either id or key.  Or it can
    /// be a composite of the values in which case the order of which the
    /// entities are resolved is more important.
    /// 
    /// In 'all' order match, the source are resolved in the following order:
    /// first match by id then match by key.
    /// In 'random' order match, the source are resolved in the order the
    /// source items are evaluated.  That is the value of the source type id
    /// attribute is always used first.
    /// </remarks>
    [Serializable] 
    public enum SourceItemResolution
    {
        /// <summary>
        /// Only the id value is used in resolution
        /// </summary>
        ById = 0,

        /// <summary>
        /// The key value is use to resolution
        /// </summary>
        ByKey,

        /// <summary>
        /// No resolution is used.
        /// </summary>
        None
    }
}
