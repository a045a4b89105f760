namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the default category for entity settings. 
    /// </summary>
    public enum DefaultEntitySettingsType
    {
        /// <summary>
        /// Represents default settings. 
        /// </summary>
        Default,

        /// <summary>
        /// Represents entity-specific settings.
        /// This value is the default category for the <see cref="alnevan.galnelio.hub.entity.EntityDataMetaData"/> class for backwards compatibility.
        /// </summary>
        Entity,

        /// <summary>
        /// Represents data source-specific settings. 
        /// </summary>
        DataSource
    }
}
