namespace alnevan.galnelio.entity.loader
{
    #region EntityBrowseXml

    /// <summary>
    /// Xml shema definitions used by New Data serialization and deserialization
    /// </summary>
    public static class EntityBrowseXml
    {
        /// <summary>
        /// Result element names for browse output; each result sits inside the plural container.
        /// </summary>
        public const string EntityBrowseResult = "EntityBrowseResult";
        public const string EntityBrowseResults = "EntityBrowseResults";
        public const string Entity = "Entity";
    }

    #endregion EntityBrowseXml
}
