namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the different history types for an EntityAttribute.
    /// </summary>
    public enum EntityAttributeHistoryType
    {
        /// <summary>
        /// History that records values of all entity attributes.
        /// </summary>
        Default,

        /// <summary>
        /// History specific to system attributes.
        /// </summary>
        System
    }
}
