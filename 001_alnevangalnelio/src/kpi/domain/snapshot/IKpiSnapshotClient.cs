/*
 * Async snapshot client scoped by project: checks licensing, lists apps and entity ids, reads
 * manifest documents, and streams portable-view, reference and entity data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public interface IKpiSnapshotClient
    {
        Task<bool> HasLicense(long projectId);

        Task<SnapshotAppInfo[]> GetApps(long projectId);

        Task<long[]> GetEntityIds(long projectId, long partitionId, string entityDef, string domainShareId = null);

        Task<Document[]> GetManifestDocuments(long projectId, long partitionId, string entityDef, IEnumerable<long> entityIds, string domainShareId = null);

        /// <summary>
        /// Paged form: skip and take select the entities, and the tuple pairs an int with the page
        /// of documents, like the out total on IKpiSnapshot's matching overload.
        /// </summary>
        Task<Tuple<int, Document[]>> GetManifestDocuments(long projectId, string entityDef, int skipEntities, int takeEntities, string domainShareId = null);

        /// <summary>
        /// The three data methods return no content; they pass a Stream to the work callback and
        /// complete with its Task.
        /// </summary>
        Task GetPortableViewData(long partitionId, long entityId, string name, Func<Stream, Task> work, string domainShareId = null);

        Task GetReferenceData(long partitionId, long entityId, Func<Stream, Task> work, string domainShareId = null);

        Task GetEntityData(long partitionId, long entityId, Func<Stream, Task> work, string domainShareId = null);

        kpiEndpoint CreateEndpoint(kpiRoute route);
    }
}
