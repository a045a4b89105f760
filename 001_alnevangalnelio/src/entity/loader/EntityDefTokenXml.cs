namespace alnevan.galnelio.entity.loader
{
    #region EntityDefTokenXml

    /// <summary>
    /// Xml shema definitions used by EntityDefToken serialization and deserialization
    /// </summary>
    public static class EntityDefTokenXml
    {
        /// <summary>
        /// Token names; Token and Format are kept apart so the raw token and its display format can
        /// be read separately.
        /// </summary>
        public const string EntityDefToken = "EntityDefToken";
        public const string EntityDefTokens = "EntityDefTokens";
        public const string Name = "Name";
        public const string Path = "Path";
        public const string Token = "Token";
        public const string Format = "Format";
    }

    #endregion EntityDefTokenXml
}
