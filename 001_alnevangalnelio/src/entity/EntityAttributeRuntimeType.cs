namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the runtime types for an entity attribute.
    /// </summary>
    public enum EntityAttributeRuntimeType
    {
        /// <summary>
        /// A default type.
        /// </summary>
        Default,

        /// <summary>
        /// A custom type.
        /// </summary>
        Custom
    }
}
