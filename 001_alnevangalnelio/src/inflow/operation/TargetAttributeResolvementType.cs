using System;

namespace alnevan.galnelio.inflow.operation
{
    /// <summary>
    /// This enumeration is used to define how a target attribute should be resolved.
    /// </summary>
    [Serializable]
    public enum TargetAttributeResolvementType
    {
        /// <summary>
        /// Use the built-in resolution mechanism by specifying if it's 
        /// a reference to another entity.
        /// </summary>
        Default,

        /// <summary>
        /// Ignore all built-in resolution mechanisms and copy the actual
        /// source attribute's value as is.
        /// </summary>
        CopyValue,

        /// <summary>
        /// Like Copy Value, but only if a new target entity is about to get
        /// created.
        /// </summary>
        CopyValueOnCreateOnly,

        /// <summary>
        /// Use a data source query to resolve the value from another entity.
        /// Only valid for reference type target attributes.
        /// </summary>
        DataSource,

        /// <summary>
        /// Use the script processor to resolve the value.
        /// </summary>
        Script,

        /// <summary>
        /// Use the built-in resolution mechanism by specifying if it's 
        /// a reference to another entity.
        /// </summary>
        References,

        /// <summary>
        /// Use to copy source attribute values as reference file attachment attribute type.
        /// </summary>
        Files,

        /// <summary>
        /// Similar to References, except this indicates that the reference 
        /// attribute is to be resolved from the Source Type identified in an 
        /// attribute Item within the Plugin Service
        /// </summary>
        /// <remarks>
        /// The purpose of this enum is to allow a source item to specify the source type to use.
        /// This allows the user to define different source types within the source data or 
        /// separate source data connections for different source types.
        /// </remarks>
        Source
    }
}
