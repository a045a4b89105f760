/*
 * Holds the xml names for an entity set and its paging values: Page, PageSize, PageRecords and
 * TotalRecords.
 */
namespace alnevan.galnelio.entity.loader
{
    #region EntitySetXml

    /// <summary>
    /// Provides the xml names used for converting to 
    /// <see cref="alnevan.galnelio.entity.EntityDef">def</see> 
    /// and <see cref="alnevan.galnelio.entity.data.Entity">data</see> objects from xml.  
    /// </summary>
    public static class EntitySetXml
    {
        /// <summary>
        /// EntitySet has the same value as EntityXml.EntitySet and LoadDefaultsResultXml.EntitySet.
        /// </summary>
        public const string EntitySet = "EntitySet";
        public const string EntitySets = "EntitySets";
		public const string Pack = "Pack";
		public const string Strings = "Strings";
        public const string Name = "Name";
        public const string DefaultPartitionId = "DefaultPartitionId";
        public const string PartitionName = "PartitionName";
        public const string DataSource = "DataSource";
        public const string Page = "Page";
        public const string PageSize = "PageSize";
        public const string PageRecords = "PageRecords";
        public const string TotalRecords = "TotalRecords";
        /// <summary>
        /// The field is ExecutionMarker, but the written name is the shorter "Marker", so code that
        /// matches xml must use the value.
        /// </summary>
        public const string ExecutionMarker = "Marker";
        public const string DeploymentType = "DeploymentType";
        public const string InstallScope = "InstallScope";
	}

    #endregion EntitySetXml
}
