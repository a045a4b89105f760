/*
 * Adapts an IKpiSnapshotClient to the IKpiSnapshotStrategy<Stream> contract by forwarding each
 * call unchanged, including projectId and domainShareId. The data methods take a callback that
 * receives a Stream, so the caller reads file content inside that callback. The server-side
 * strategy implements the same contract over IFileReadStreamer instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class KpiSnapshotClientStrategy : IKpiSnapshotStrategy<Stream>
    {
        /// <summary>
        /// Set once in the constructor; every method delegates to it, and the constructor does not
        /// check it for null.
        /// </summary>
        private readonly IKpiSnapshotClient _client;

        public KpiSnapshotClientStrategy(IKpiSnapshotClient client)
        {
            _client = client;
        }

        public async Task<long[]> GetEntityIds(long projectId, long partitionId, string entityDef, string domainShareId = null)
        {
            return await _client.GetEntityIds(projectId, partitionId, entityDef, domainShareId);
        }

        /// <summary>
        /// entityIds is forwarded as the same IEnumerable, so a lazy sequence is enumerated by the
        /// client, not here.
        /// </summary>
        public async Task<Document[]> GetManifestDocuments(long projectId, long partitionId, string entityDef, IEnumerable<long> entityIds, string domainShareId = null)
        {
            return await _client.GetManifestDocuments(projectId, partitionId, entityDef, entityIds, domainShareId);
        }

        public async Task GetPortableViewData(long partitionId, long entityId, string name, Func<Stream, Task> outputStreamWriter, string domainShareId = null)
        {
            await _client.GetPortableViewData(partitionId, entityId, name, outputStreamWriter, domainShareId);
        }

        public async Task GetReferenceData(long partitionId, long entityId, Func<Stream, Task> outputStreamWriter, string domainShareId = null)
        {
            await _client.GetReferenceData(partitionId, entityId, outputStreamWriter, domainShareId);
        }

        public async Task GetEntityData(long partitionId, long entityId, Func<Stream, Task> outputStreamWriter, string domainShareId = null)
        {
            await _client.GetEntityData(partitionId, entityId, outputStreamWriter, domainShareId);
        }
    }
}
