/*
 * Builds routes and service calls for file downloads, zip packaging by entity, report batches and
 * dynamic portable-view templates, and creates narrower sub-clients from this client. Routes come
 * from CreateDefaultRoute templates whose {name} slots are filled with AddRouteValue, and Context
 * supplies the session token, domain key, and profile key or share id. The endpoint and URL
 * methods only build a target and send nothing. The async methods send the request, passing 240 to
 * CreateServiceCall for stream and zip transfers and 5 for small replies.
 * SaveDynamicTemplateForEntity chains two calls and feeds the batch id from the first into the
 * second.
 */
using alnevan.galnelio.@file;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.kpi.domain.internals.documenttask;
using alnevan.galnelio.kpi.domain.internals.tag;
using alnevan.galnelio.kpi.domain.internals.userSettings;
using alnevan.galnelio.kpi.domain.portableview;
using alnevan.galnelio.portableview;
using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.internals
{
    public class kpiInternalClient : kpiClient
    {
        public kpiInternalClient(kpiClient kpiClient) : base(kpiClient)
        {

        }

        /// <summary>
        /// Builds a download endpoint without sending a request. The session token is placed in the
        /// path, so the URL carries it by itself. A missing profile key or share id becomes an
        /// empty string, so every slot in the template is still filled.
        /// </summary>
        public kpiEndpoint CreateDownloadByGuidEndpoint(Guid fileUid)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/download/{fileGuid=fileGuid}/{sessionToken=sessionToken}/" +
                                                "{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            route.AddRouteValue("sessionToken", Context.SessionToken);
            route.AddRouteValue("domainProfileKey", Context.DomainProfileKey ?? "");
            route.AddRouteValue("domainShareId", Context.DomainShareId ?? "");
            return CreateEndpoint(route);
        }

        /// <summary>
        /// Same pattern as CreateDownloadByGuidEndpoint, with the export id and file name also
        /// placed in the path.
        /// </summary>
        public kpiEndpoint CreateDownloadExportEndpoint(Guid id, string fileName)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/exports/{id}/{fileName=fileName}/{sessionToken=sessionToken}/" +
                                                "{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}");
            route.AddRouteValue("id", id.ToString());
            route.AddRouteValue("fileName", fileName);
            route.AddRouteValue("sessionToken", Context.SessionToken);
            route.AddRouteValue("domainProfileKey", Context.DomainProfileKey ?? "");
            route.AddRouteValue("domainShareId", Context.DomainShareId ?? "");
            return CreateEndpoint(route);
        }

        /// <summary>
        /// Fetches the whole file named by the guid with a GET. The cancellation token is passed
        /// through to the call.
        /// </summary>
        public async Task<kpiHeaderedStream> GetStreamedByGuid(Guid fileUid, CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/stream/{fileGuid=fileGuid}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            return await CreateServiceCall(route, 240).GetHeaderedStream(cancellationToken);
        }

        /// <summary>
        /// Reads one range of the file. The range travels in a posted ChunkRequest body rather than
        /// in the route: start 100 and length 50 post Start=100, Length=50.
        /// </summary>
        public async Task<kpiHeaderedStream> GetChunkedByGuid(Guid fileUid, long chunkStart, int chunkLength, CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/chunk/{fileGuid=fileGuid}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            return await CreateServiceCall(route, 240).PostAndGetHeaderedStream(new ChunkRequest { Start = chunkStart, Length = chunkLength }, 
                                                                                cancellationToken);
        }

        /// <summary>
        /// The size comes back as the server's string, not as a number, so callers have to parse
        /// it.
        /// </summary>
        public async Task<string> GetStreamByGuidSize(Guid fileUid)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/size/stream/{fileGuid=fileGuid}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            return await CreateServiceCall(route, 5).Get<string>();
        }

        /// <summary>
        /// Zip counterpart of GetStreamedByGuid, sent to the files/zip route.
        /// </summary>
        public async Task<kpiHeaderedStream> GetStreamedZipByGuid(Guid fileUid, CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/zip/{fileGuid=fileGuid}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            return await CreateServiceCall(route, 240).GetHeaderedStream(cancellationToken);
        }

        /// <summary>
        /// Zip counterpart of GetChunkedByGuid. The range again goes in a ChunkRequest body.
        /// </summary>
        public async Task<kpiHeaderedStream> GetChunkedZipByGuid(Guid fileUid, long chunkStart, int chunkLength, CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/zip/chunk/{fileGuid=fileGuid}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            return await CreateServiceCall(route, 240).PostAndGetHeaderedStream(new ChunkRequest { Start = chunkStart, Length = chunkLength },
                                                                                cancellationToken);
        }

        /// <summary>
        /// Builds a URL without any network call. The session token, domain key, file name and
        /// stream id are packed into a FileRequest, and its ToString form becomes the single p
        /// segment. The projectId and appName slots are not set in this method.
        /// </summary>
        public string CreateDirectDownloadUrl(string streamId, string fileName)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/files/zip/direct/{p=p}");
            FileRequest fr = new FileRequest
            {
                SessionToken = Context.SessionToken,
                DomainKey = Context.DomainKey,
                BatchFileName = fileName,
                ResourceGuid = streamId
            };
            route.AddRouteValue("p", fr.ToString());
            return route.ToRouteUrl();
        }

        /// <summary>
        /// Size of the zipped stream, returned as a string in the same way as GetStreamByGuidSize.
        /// </summary>
        public async Task<string> GetStreamZipByGuidSize(Guid fileUid)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/files/size/zip/{fileGuid=fileGuid}");
            route.AddRouteValue("fileGuid", fileUid.ToString());
            return await CreateServiceCall(route, 5).Get<string>();
        }

        /// <summary>
        /// Posts the whole ZipByEntity as the body. The entities and file name to zip are read from
        /// it, not from the route.
        /// </summary>
        public async Task<kpiHeaderedStream> GetStreamedZipByEntityReferences(ZipByEntity zipByEntity, 
                                                                       CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/references/zip/stream");
            return await CreateServiceCall(route, 240).PostAndGetHeaderedStream(zipByEntity, cancellationToken);
        }

        /// <summary>
        /// Posts the same body as the streamed variant. The method takes no range argument, so any
        /// range has to come from ChunkStart and ChunkLength on zipByEntity.
        /// </summary>
        public async Task<kpiHeaderedStream> GetChunkedZipByEntityReferences(ZipByEntity zipByEntity,
                                                                        CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/references/zip/chunk");
            return await CreateServiceCall(route, 240).PostAndGetHeaderedStream(zipByEntity, cancellationToken);
        }

        /// <summary>
        /// Files variant of the reference zip calls; it posts zipByEntity to the files/zip/stream
        /// route.
        /// </summary>
        public async Task<kpiHeaderedStream> GetStreamedZipByEntityFiles(ZipByEntity zipByEntity, long? chunkStart = null, int? chunkLength = null, 
                                                                         CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/files/zip/stream");
            return await CreateServiceCall(route, 240).PostAndGetHeaderedStream(zipByEntity, cancellationToken);
        }

        /// <summary>
        /// Chunked files variant. As with the references route, the range can only come from
        /// zipByEntity.
        /// </summary>
        public async Task<kpiHeaderedStream> GetChunkedZipByEntityFiles(ZipByEntity zipByEntity,
                                                                        CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/files/zip/chunk");
            return await CreateServiceCall(route, 240).PostAndGetHeaderedStream(zipByEntity, cancellationToken);
        }

        /// <summary>
        /// Asks the server to create a batch for a report and returns its description. If
        /// datasource is null or empty, the trailing {datasource?} slot stays unset; otherwise the
        /// value is added through AddOptionValue rather than AddRouteValue.
        /// </summary>
        public async Task<BatchForReport> CreateBatchForReport(Guid reportGuid, string fileName,
                                                             CancellationToken cancellationToken = default, string datasource = null)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/batches/createForReport/{reportGuid=reportGuid}/{fileName=fileName}/{datasource?}");
            route.AddRouteValue("reportGuid", reportGuid.ToString());
            route.AddRouteValue("fileName", fileName);
            if (!string.IsNullOrEmpty(datasource))
            {
                route.AddOptionValue("datasource", datasource);
            }

            return await CreateServiceCall(route, 5).Post<BatchForReport>();
        }
        
        /// <summary>
        /// Each factory method returns a new sub-client built from this client, so the sub-client
        /// shares this client's context. Nothing is cached between calls.
        /// </summary>
        public kpiInternalWorkBreakdownClient WorkBreakdown()
        {
            return new kpiInternalWorkBreakdownClient(this);
        }

        public kpiAlnevanInternalClient AlnevanInternal()
        {
            return new kpiAlnevanInternalClient(this);
        }

        public kpiDocumentTaskClient DocumentTask()
        {
            return new kpiDocumentTaskClient(this);
        }

        public kpiTagClient Tag()
        {
            return new kpiTagClient(this);
        }

        public kpiAccountSettingsClient AccountSettings()
        {
            return new kpiAccountSettingsClient(this);
        }


        /// <summary>
        /// Posts a template stream for the given entity and portable view, and returns the rendered
        /// result as a stream.
        /// </summary>
        public async Task<kpiHeaderedStream> RenderDynamicTemplate(long entityId, string portableViewName, Stream templateStream, 
            CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/entities/{entityId}/portableviews/{portableViewName}/dynamic/render");
            route.AddRouteValue("entityId", entityId);
            route.AddRouteValue("portableViewName", portableViewName);

            return await CreateServiceCall(route, 5).PostAndGetHeaderedStream(templateStream, cancellationToken);
        }

        /// <summary>
        /// Downloads a stored portable-view template by its id as a stream.
        /// </summary>
        public async Task<kpiHeaderedStream> GetPortableViewTemplate(long templateId, CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/portableviews/{templateId}");
            route.AddRouteValue("templateId", templateId);

            return await CreateServiceCall(route, 5).GetHeaderedStream(cancellationToken);
        }


        /// <summary>
        /// Saves in two steps. First the template stream is posted as template data. Only if that
        /// Result reports CompletedWithoutErrors is its Id sent, together with the view and
        /// template names, to the dynamic save route. If the first step fails, its Result is
        /// returned unchanged and the second call is skipped.
        /// </summary>
        public async Task<Result> SaveDynamicTemplateForEntity(long entityId, Stream templateStream, string portableViewName, string templateName,
           CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/entities/{entityId}/portableviews/templatedata");
            route.AddRouteValue("entityId", entityId);
            Result batchResult = await CreateServiceCall(route, 5).Post<Result,Stream>(templateStream, cancellationToken);
            if (batchResult.CompletedWithoutErrors)
            {
                DynamicViewTemplateInfo templateInfo = new DynamicViewTemplateInfo
                {
                    TemplateBatchId = batchResult.Id,
                    PortableViewName = portableViewName,
                    TemplateName = templateName
                };
                // The route variable is reused for the second call. entityId has to be added again
                // because this is a fresh route.
                route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/entities/{entityId}/portableviews/dynamic/save");
                route.AddRouteValue("entityId", entityId);
                return await CreateServiceCall(route, 5).Post<Result,DynamicViewTemplateInfo>(templateInfo, cancellationToken);
            }

            return batchResult;
        }

    }
}
