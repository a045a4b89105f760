/*
 * Holds the settings for one kind of extract: its identity, display texts, file name, sort order
 * and data store settings.
 */
namespace alnevan.galnelio.kpi.domain.extract
{
    public class ExtractDefinition
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public long SortOrder { get; set; }
        public DataStoreMode DataStoreMode { get; set; }
        /// <summary>
        /// Computed on every read, so DataStoreMode.None gives false and any other mode gives true.
        /// </summary>
        public bool UsesDataStore => DataStoreMode != DataStoreMode.None;
        public bool IsTimeBased { get; set; }
    }
}
