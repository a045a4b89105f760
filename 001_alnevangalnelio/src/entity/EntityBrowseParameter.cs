namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the XML element names and attribute names related to entity browse command parameters.
    /// </summary>
    public static class EntityBrowseParameter
    {
        /// <summary>
        /// Identifies the entity id.
        /// </summary>
        public const string EntityId = "EntityId";
    }
}
