namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the attribute type.
    /// </summary>
    public enum EntityAttributeType
    {
        /// <summary>
        /// Represents a default type.
        /// </summary>
        Default,

        /// <summary>
        /// Represents a Calculated type.
        /// </summary>
        Calculated,

        /// <summary>
        /// Represents a Runtime type.
        /// </summary>
        Runtime,

        /// <summary>
        /// Represents an Aggregate type.
        /// </summary>
        Aggregate,

        /// <summary>
        /// Represents a Configuration type.
        /// </summary>
        Configuration,

        /// <summary>
        /// Represents a Dynamic type.
        /// </summary>
        Dynamic
    }
}
