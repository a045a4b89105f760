namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the operation for a transform of an attribute.
    /// </summary>
    public enum EntityAttributeTransformOperationType : byte
    {
        /// <summary>
        /// Appends a one or more values.
        /// </summary>
        Assign = 1,

        Append = 2,

        /// <summary>
        /// Default.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Removes a one or more existing values.
        /// </summary>
        Remove = 8,

        /// <summary>
        /// Replaces one or more values.
        /// </summary>
        Replace = 16,

        /// <summary>
        /// Updates one or more existing values.
        /// </summary>
        Update = 32,

        /// <summary>
        /// Clears the value (read by kBuilder's hub migration).
        /// </summary>
        Clear = 64
    }
}
