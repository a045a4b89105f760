namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// Element and attribute names that EntityFilterLoader reads and writes.
    /// </summary>
    public static class EntityFilterXml
    {
        public const string EntityFilter = "EntityFilter";
        public const string EntityFilters = "EntityFilters";
        public const string ExcludeNonRecyclables = "ExcludeNonRecyclables";
        public const string InactiveState = "InactiveState";
        public const string IncludeFileFolders = "IncludeFileFolders";
        public const string IsActive = "IsActive";
    }
}
