/*
 * HTTP client for the snapshot endpoints, covering the license check, app list, entity ids and
 * manifest documents per partition and entity definition, and streamed document data. Each method
 * first writes project and share ids into the shared Context of the kpiClient base, then builds a
 * route from a template, fills its placeholders, and awaits a service call. Context values stay
 * set on the instance after a call returns, so the next call sees them unless it sets them again.
 * The streaming methods hand the response to a Func<Stream, Task> through GetStream instead of
 * returning a value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.snapshot
{
    public class kpiSnapshotClient : kpiClient, IKpiSnapshotClient
	{
		public kpiSnapshotClient(kpiDomainClient kpiDomainClient)
			: base(kpiDomainClient)
		{
		}

		public async Task<bool> HasLicense(long projectId)
		{
			// Only ProjectId is set, so DomainShareId keeps whatever an earlier call on this
			// instance assigned.
			Context.ProjectId = projectId;
			var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/snapshot/licensed/get");
			return await CreateServiceCall(route, 5).Get<bool>();
		}

		public async Task<SnapshotAppInfo[]> GetApps(long projectId)
		{
			Context.ProjectId = projectId;
			var route = CreateDefaultRoute("v1/domains/{domainKey}projects/{projectId}/snapshot/apps/get");
			return await CreateServiceCall(route, 5).Get<SnapshotAppInfo[]>();
		}

		public async Task<long[]> GetEntityIds(long projectId, long partitionId, string entityDef, string domainShareId = null)
		{
			Context.ProjectId = projectId;
			// domainShareId is assigned even when it is null, replacing any value left by a prior
			// call.
			Context.DomainShareId = domainShareId;

			var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/snapshot/partition/{partitionId}/manifest/{entityDef}/get");
			route.AddRouteValue("entityDef", entityDef);
			route.AddRouteValue("partitionId", partitionId);

			return await CreateServiceCall(route, 5).Get<long[]>();
		}

		public async Task<Document[]> GetManifestDocuments(long projectId, long partitionId, string entityDef, IEnumerable<long> entityIds, string domainShareId = null)
		{
			Context.ProjectId = projectId;
			Context.DomainShareId = domainShareId;

			var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/snapshot/partition/{partitionId}/manifest/{entityDef}/{ids=ids}");
			route.AddRouteValue("entityDef", entityDef);
			// Ids are joined with commas into one route value, so 3, 7 and 12 become "3,7,12", in
			// the order entityIds enumerates them.
			route.AddRouteValue("ids", string.Join(",", entityIds));
			route.AddRouteValue("partitionId", partitionId);

			return await CreateServiceCall(route, 5).Get<Document[]>();
		}

		public async Task<Tuple<int, Document[]>> GetManifestDocuments(long projectId, string entityDef, int skipEntities, int takeEntities, string domainShareId = null)
		{
			Context.ProjectId = projectId;
			Context.DomainShareId = domainShareId;

			var route = CreateDefaultRoute("v1/domains/{domainKey}projects/{projectId}/snapshot/manifest/{entityDef}/{skipEntities}/{takeEntities}/get");
			route.AddRouteValue("entityDef", entityDef);
			// Skip and take go in as decimal strings, so skip 20 and take 10 fill the segments
			// with 20 and 10.
			route.AddRouteValue("skipEntities", skipEntities.ToString());
			route.AddRouteValue("takeEntities", takeEntities.ToString());

			return await CreateServiceCall(route, 5).Get<Tuple<int, Document[]>>();
		}

		public async Task GetPortableViewData(long partitionId, long enitityId, string name, Func<Stream, Task> work, string domainShareId = null)
		{
			Context.ProjectId = partitionId;
			Context.DomainShareId = domainShareId;

			var route = CreateDefaultRoute("v1/domains/{domainKey}projects/{projectId}/snapshot/document/portableview/{enitityId}/{name}/get");
			route.AddRouteValue("enitityId", enitityId.ToString());
			route.AddRouteValue("name", name);
			// Nothing is returned; work receives the response as a Stream through GetStream, and
			// the method completes when that awaited call does.
			await CreateServiceCall(route, 5).GetStream(work);
		}

		public async Task GetReferenceData(long partitionId, long enitityId, Func<Stream, Task> work, string domainShareId = null)
		{
			Context.ProjectId = partitionId;
			Context.DomainShareId = domainShareId;

			var route = CreateDefaultRoute("v1/domains/{domainKey}projects/{projectId}/snapshot/document/reference/{enitityId}/get");
			route.AddRouteValue("enitityId", enitityId.ToString());
			await CreateServiceCall(route, 5).GetStream(work);
		}

		public async Task GetEntityData(long partitionId, long enitityId, Func<Stream, Task> work, string domainShareId = null)
		{
			Context.ProjectId = partitionId;
			Context.DomainShareId = domainShareId;

			var route = CreateDefaultRoute("v1/domains/{domainKey}projects/{projectId}/snapshot/document/entity/{enitityId}/get");
			route.AddRouteValue("enitityId", enitityId.ToString());
			await CreateServiceCall(route, 5).GetStream(work);
		}
	}
}
