namespace alnevan.galnelio.entity.data.defaultvalue
{
    /// <summary>
    /// Describes the type of default value being defined on the entity definition
    /// </summary>
    public enum DefaultValueType
    {
        /// <summary>
        /// Normal value - unchanged by alnevan
        /// </summary>
        Default,

        /// <summary>
        /// Special alnevan string - see galnelio for reference
        /// </summary>
        SmartString,

        /// <summary>
        /// Indicates that the label of the value is what needs to be used
        /// </summary>
        Label,
    }
}
