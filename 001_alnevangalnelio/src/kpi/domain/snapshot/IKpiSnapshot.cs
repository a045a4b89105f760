
namespace alnevan.galnelio.kpi.domain.snapshot
{
    /// <summary>
    /// Defines the methods available to permit an application to properly 
    /// construct data manifest and resolve data bits in the stored data set.
    /// </summary>
    public interface IKpiSnapshot
    {
        /// <summary>
        /// Returns the ids of entities of the given definition in one partition.
        /// </summary>
        long[] GetEntityIds(long partitionId, string entityDef);

        /// <summary>
        /// Returns one page of manifest documents, and total gives the full count. For example,
        /// skip 20 and take 10 over 45 entities yields 10 documents and a total of 45.
        /// </summary>
        Document[] GetManifestDocuments(string entityDef, int skipEntities, int takeEntities, out int total);

        Document[] GetManifestDocuments(long partitionId, string entityDef, long[] entityIds);

        /// <summary>
        /// The data export excludes portable views. Attempting to export
        /// would yield to exception if attempt to call.
        /// </summary>
        /// <param name="enitityId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        IFileReadStreamer GetPortableViewData(long enitityId, string name);

        /// <summary>
        /// Returns a streamer over the entity's reference data for the caller to read.
        /// </summary>
        IFileReadStreamer GetReferenceData(long enitityId);

        IFileReadStreamer GetEntityData(long enitityId);
    }
}
