namespace alnevan.galnelio.domain.loader
{
    /// <summary>
    /// Holds the XML element names related to domain user data.
    /// </summary>
    public static class DomainUserDataXml
    {
        /// <summary>
        /// Element names for domain user data; each value equals its member name.
        /// </summary>
        public const string DomainUserData = "DomainUserData";
        public const string DataKey = "DataKey";
        public const string DataXml = "DataXml";
    }
}
