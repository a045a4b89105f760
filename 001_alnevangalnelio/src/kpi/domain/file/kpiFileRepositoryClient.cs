/*
 * Calls the file repository service for the current domain through the kpiClient base. Each method
 * builds a route from a template, fills its named values and sends it with CreateServiceCall.
 * Files are handled in batches: CreateBatch returns a batch id, and AddBatchFile, BatchContents,
 * SplitBatchFile and UnzipBatchFile take that id as batchId. The two media methods return a URL
 * string from CreateUrl and do not await a reply.
 */
using System;
using System.Threading.Tasks;
using alnevan.galnelio.kpi;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace alnevan.galnelio.kpi.domain.file
{
    public class kpiFileRepositoryClient : kpiClient
    {
        public kpiFileRepositoryClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        /// <summary>
        /// Returns the new batch id as a string, and the batch methods below address the batch only
        /// by that id. CreateBatch and AddBatchFile pass 240 to CreateServiceCall, while the other
        /// calls here pass 5.
        /// </summary>
        public async Task<string> CreateBatch()
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/batches/add");
            return await CreateServiceCall(route, 240).Get<string>();
        }

        public async Task AddBatchFile(string batchId, string fileName, Stream fileData)
        {
            // The file's bytes are posted as the body straight from the given stream, and the name
            // travels only in the route.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/batches/{batchId}/files/add/{fileName=fileName}");
            route.AddRouteValue("batchId", batchId);
            route.AddRouteValue("fileName", fileName);
            await CreateServiceCall(route, 240).Post<string, Stream>(fileData);
        }

        public async Task<IEnumerable<BatchFileInfo>> BatchContents(string batchId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/batches/{batchId}/files/list");
            route.AddRouteValue("batchId", batchId);
            // Posts with no body and reads the reply as the list of files in the batch.
            return await CreateServiceCall(route, 5).Post<IEnumerable<BatchFileInfo>>();
        }

        /// <summary>
        /// The defaults 1 and 0 go into the route unchanged; this client does not check that
        /// pageStart and pageEnd form a range.
        /// </summary>
        public async Task<IEnumerable<BatchFileInfo>> SplitBatchFile(string batchId, string fileName, int pageStart = 1, int pageEnd = 0)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/batches/{batchId}/files/split/{fileName}/{pageStart}/{pageEnd}");
            route.AddRouteValue("batchId", batchId);
            route.AddRouteValue("fileName", fileName);
            route.AddRouteValue("pageStart", pageStart);
            route.AddRouteValue("pageEnd", pageEnd);
            return await CreateServiceCall(route, 5).Post<IEnumerable<BatchFileInfo>>();
        }

        public async Task<IEnumerable<BatchFileInfo>> UnzipBatchFile(string batchId, string fileName)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/batches/{batchId}/files/unzip/{fileName}");
            route.AddRouteValue("batchId", batchId);
            route.AddRouteValue("fileName", fileName);
            return await CreateServiceCall(route, 5).Post<IEnumerable<BatchFileInfo>>();
        }

        /// <summary>
        /// Builds and returns the URL for a file's media stream without awaiting any request.
        /// </summary>
        public string MediaViewContent(string fileGuid, bool useStream = false)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/files/media/stream/{domainShareId=domainShareId}/{fileGuid=fileGuid}");
            // A null DomainShareId is replaced by an empty string before it goes into the route.
            route.AddRouteValue("domainShareId", Context.DomainShareId ?? "");
            route.AddRouteValue("fileGuid", fileGuid);
            return CreateServiceCall(route, 5).CreateUrl();
        }

        public string SessionMediaViewContent(string fileGuid)
        {
            // The guid, domain key, share id and session token are packed into one FileRequest.
            // Its ToString text becomes the single route value p, which is why this template has
            // no domainKey placeholder.
            var fileRequest = new galnelio.file.FileRequest { ResourceGuid = fileGuid, DomainKey = Context.DomainKey, DomainShareId = Context.DomainShareId ?? "", SessionToken = Context.SessionToken };
            var route = CreateDefaultRoute("v1/domains/filerepository/files/media/sessionstream/{p=p}");
            route.AddRouteValue("p", fileRequest.ToString());
            return CreateServiceCall(route, 5).CreateUrl();
        }
        /// <summary>
        /// The file ids are sent with the request through GetStreamWithData, and the returned
        /// stream is passed back unread.
        /// </summary>
        public async Task<Stream> GetFilesInZip(IEnumerable<long> fileIds, CancellationToken cancellationToken = default)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/filerepository/files/zip");
            return await CreateServiceCall(route, 5).GetStreamWithData(fileIds, cancellationToken);
        }
    }
}
