/*
 * Serves the snapshot strategy contract from a local IKpiSnapshot instead of over HTTP. Id and
 * manifest lookups run synchronously and are wrapped in completed tasks, while data lookups obtain
 * an IFileReadStreamer and hand it to the caller's writer callback. projectId and domainShareId
 * are accepted for the shared interface but not used, and partitionId is not used by the data
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
	public class KpiSnapshotServerStrategy : IKpiSnapshotStrategy<IFileReadStreamer>
	{
		private IKpiSnapshot kpiSnapshot;

		public KpiSnapshotServerStrategy(IKpiSnapshot kpi)
		{
			kpiSnapshot = kpi;
		}
		public Task<long[]> GetEntityIds(long projectId, long partitionId, string entityDef, string domainShareId = null)
		{
			return Task.FromResult(kpiSnapshot.GetEntityIds(partitionId, entityDef));
		}

		public Task<Document[]> GetManifestDocuments(long projectId, long partitionId, string entityDef, IEnumerable<long> entityIds, string domainShareId = null)
		{
			// ToArray materializes entityIds before the call; a null sequence throws
			// ArgumentNullException here.
			return Task.FromResult(kpiSnapshot.GetManifestDocuments(partitionId, entityDef, entityIds.ToArray()));
		}

		public async Task GetPortableViewData(long partitionId, long entityId, string name, Func<IFileReadStreamer, Task> outputWriter, string domainShareId = null)
		{
			var fileStream = kpiSnapshot.GetPortableViewData(entityId, name);
			await outputWriter(fileStream);
		}

		public async Task GetReferenceData(long partitionId, long entityId, Func<IFileReadStreamer, Task> outputWriter, string domainShareId = null)
		{
			var fileStream = kpiSnapshot.GetReferenceData(entityId);
			await outputWriter(fileStream);
		}

		public async Task GetEntityData(long partitionId, long entityId, Func<IFileReadStreamer, Task> outputWriter, string domainShareId = null)
		{
			var fileStream = kpiSnapshot.GetEntityData(entityId);
			await outputWriter(fileStream);
		}
	}
}
