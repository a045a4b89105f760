/*
 * Client for embedded worksheet templates. It covers template configurations (types, read, save,
 * validate, delete), provisioning a template for an entity, batch creation, and moving template
 * and worksheet files as streams. The configuration calls build routes through the private
 * CreateRoute helper, which can set appName and fill projectId from a partition id. Every other
 * call uses CreateDefaultRoute with explicit route values. SaveTemplatedFileData chains two server
 * calls, where the Id returned by the staging call becomes the batch id of the save call. File
 * downloads return a kpiHeaderedStream rather than a typed object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.feature.embeddedworksheet;
using alnevan.galnelio.hub.embeddedworksheet;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.kpi.domain.file;
using alnevan.galnelio.property;
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.domain.embeddedworksheet;

public class kpiEmbeddedWorksheetClient : kpiClient
{
    public kpiEmbeddedWorksheetClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public async Task<IEnumerable<TemplateConfigurationType>> GetConfigurationTypes(string appName,
        Int64 partitionId)
    {
        // The caller's partitionId fills the {projectId} placeholder through CreateRoute, and
        // appName fills {appName}.
        var route = CreateRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/embeddedworksheet/getconfigurationtypes",  partitionId, appName);

        return await CreateServiceCall(route, 5)
            .Get<IEnumerable<TemplateConfigurationType>>();
    }

    public async Task<TemplateConfiguration> GetConfiguration(string appName, Int64 partitionId)
    {
        var route = CreateRoute("host/domains/{domainKey}/projects/{projectId}/apps/{appName}/embeddedworksheet/getconfiguration", partitionId, appName);

        return await CreateServiceCall(route, 5)
            .Get<TemplateConfiguration>();
    }

    public async Task<Result> SaveConfiguration(TemplateConfiguration configuration)
    {
        // This route has no appName or projectId placeholders, so CreateRoute is called with only
        // the URL and adds nothing past the defaults.
        var route = CreateRoute("host/domains/{domainKey}/embeddedworksheet/saveconfiguration");

        return await CreateServiceCall(route, 5).Post<Result, TemplateConfiguration>(
            configuration);
    }

    public async Task<Result> ValidateTemplate(
        TemplateConfigurationItem templateConfigurationItem, string appName, Int64 partitionId)
    {
        // appName and the partition id fill the trailing {appName}/{projectId} segments, in that
        // order.
        var route =
            CreateRoute(
                "host/domains/{domainKey}/embeddedworksheet/validatetemplate/{appName}/{projectId}", partitionId,
                appName);

        return await CreateServiceCall(route, 5).Post<Result, TemplateConfigurationItem>(
            templateConfigurationItem);
    }

    public async Task<Result> DeleteConfiguration(TemplateConfiguration configuration)
    {
        var route = CreateRoute("host/domains/{domainKey}/embeddedworksheet/deleteconfiguration");
        
        return await CreateServiceCall(route, 5).Post<Result, TemplateConfiguration>(
            configuration);
    }

    /// <summary>
    /// Adds appName only when it is neither null nor empty, and projectId only when partitionId has
    /// a value. For example, CreateRoute(url, 42, "sales") sets appName "sales" and projectId 42,
    /// while CreateRoute(url) leaves only the default values.
    /// </summary>
    private kpiRoute CreateRoute(string baseUrl, Int64? partitionId = null, String appName = null)
    {
        var route = CreateDefaultRoute(baseUrl);

        if (!String.IsNullOrEmpty(appName))
        {
            route.AddRouteValue("appName", appName);
        }
            
        if (partitionId != null)
        {
            route.AddRouteValue("projectId", partitionId.Value);
        }

        return route;
    }
        
    /// <summary>
    /// Not async: the service call's task is returned as is. The single entityData is wrapped in a
    /// one-element array.
    /// </summary>
    public Task<ProvisionedTemplate> ProvisionTemplate(Guid templateGuid, string templateName, String templateType, EntityData entityData
        , CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/provisiontemplate");
        // Only the guid, name, type and entity data are set. TemplateFileId, TemplateFileName and
        // BatchId stay unset, so their getters return their fallbacks.
        var info = new ProvisionEmbeddedWorksheetInfo()
            .TemplateFileGuid(templateGuid)
            .TemplateName(templateName)
            .TemplateType(templateType)
            .EntityDatas([entityData]);
        
        return CreateServiceCall(route, 5)
            .Post<ProvisionedTemplate, ProvisionEmbeddedWorksheetInfo>(
                info, cancellationToken);
    }

    /// <summary>
    /// GET whose response fills a CreateEmbeddedWorksheetBatchInfo. The file id and template name
    /// both go into the path.
    /// </summary>
    public async Task<CreateEmbeddedWorksheetBatchInfo> CreateEmbeddedWorksheetBatch(Int64 templateFileId, String templateName, CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/createembeddedworksheetbatch/{templateFileId=templateFileId}/{templateName=templateName}");
        route.AddRouteValue("templateFileId", templateFileId);
        route.AddRouteValue("templateName", templateName);

        return await CreateServiceCall(route, 5).Get<CreateEmbeddedWorksheetBatchInfo>(cancellationToken);
    }
    
    /// <summary>
    /// Posts the raw template stream as the body. The batch id, file name and template name travel
    /// only in the path.
    /// </summary>
    public Task<Result> SaveEmbeddedWorksheet(Stream templateStream, String batchId,
        String templateName, String templateFileName
        ,CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/savetemplatedata/{batchId=batchId}/{fileName=fileName}/{templateName=templateName}");
        route.AddRouteValue("batchId", batchId);
        route.AddRouteValue("fileName", templateFileName);
        route.AddRouteValue("templateName", templateName);
        
        return CreateServiceCall(route, 5)
            .Post<Result, Stream>(
                templateStream, cancellationToken);
    }

    public async Task<kpiHeaderedStream> GetTemplatedFileData(Int64 fileId, CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/gettemplatefile/{fileId=fileId}");
        route.AddRouteValue("fileId", fileId);

        // Returns the response as a kpiHeaderedStream, not as a deserialized object.
        return await CreateServiceCall(route, 5).GetHeaderedStream(cancellationToken);
    }

    /// <summary>
    /// Two-step save. The stream is staged first; only on success is the staged batch saved against
    /// the entity and file.
    /// </summary>
    public async Task<Result> SaveTemplatedFileData(Stream fileStream, String templateFileName, Int64 entityId,
        Int64 fileId, CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/stageembeddedworksheet/{templateFileName=templateFileName}");
        route.AddRouteValue("templateFileName", templateFileName);

        // Stages the file; this route carries only templateFileName, and the result's Id is read
        // below as the batch id.
        var result = await CreateServiceCall(route, 5).Post<Result, Stream>(fileStream, cancellationToken);

        // On a staging failure the second call is skipped, and the staging Result, with its
        // errors, is returned as is.
        if (result.CompletedWithoutErrors)
        {
            // A new route is built because the save endpoint needs entityId, batchId and fileId as
            // well. For example, staging Id "b7" with entityId 12 and fileId 30 gives
            // saveembeddedworksheet/12/b7/30/{templateFileName}.
            route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/saveembeddedworksheet/{entityId=entityId}/{batchId=batchId}/{fileId=fileId}/{templateFileName=templateFileName}");
            route.AddRouteValue("entityId", entityId);
            route.AddRouteValue("batchId", result.Id);
            route.AddRouteValue("fileId", fileId);
            route.AddRouteValue("templateFileName", templateFileName);
            
            // Overwrites the staging result, so on this path the caller sees only the outcome of
            // the save call.
            result = await CreateServiceCall(route, 5).Get<Result>(cancellationToken);
        }

        return result;
      
    }
    
    /// <summary>
    /// Downloads a batch file by batch id and file name as a headered stream.
    /// </summary>
    public async Task<kpiHeaderedStream> GetExcelTemplateBatch(string batchId, string fileName,
        CancellationToken cancellationToken = default)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/embeddedworksheet/gettemplatebatch/{batchId=batchId}/{fileName=fileName}");
        route.AddRouteValue("batchId", batchId);
        route.AddRouteValue("fileName", fileName);

        return await CreateServiceCall(route, 5).GetHeaderedStream(cancellationToken);
    }
    
}
