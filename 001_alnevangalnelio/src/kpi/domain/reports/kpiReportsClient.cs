/*
 * Wraps the reports service for one domain and project. Each method starts from a route template,
 * fills placeholders with AddRouteValue, then either turns the route into a URL string or performs
 * a GET or POST and returns the typed result. The source data, CSV, XLSX and TXT exports share
 * getExportRoute; the URL builders keep includeReportContent true, while the Generate methods go
 * through generateReport, which sets it false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.@file;
using alnevan.galnelio.report;
using alnevan.galnelio.reporting;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.kpi.domain.reports;

public class kpiReportsClient : kpiClient
{
    public kpiReportsClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    #region SourceData

    /// <summary>
    /// Builds a download URL without sending a request: CreateEndpoint turns the filled route into
    /// an endpoint, and only its Url is returned. The session token is part of the URL path.
    /// </summary>
    public string GetExportSourceDataUrl(Guid reportUuid, string dataSourceName, string reportName = null)
    {
        kpiRoute route = getExportRoute(
            "v1/domains/{domainKey}/projects/{projectId}/reports/sourcedata/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{appName=appName}/{reportGuid=reportGuid}/{dataSourceName=dataSourceName}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, dataSourceName, reportName);
        kpiEndpoint endpoint = CreateEndpoint(route);
        return endpoint.Url;
    }

    /// <summary>
    /// Requests the same export as GetExportSourceDataUrl, but with includeReportContent false, and
    /// returns the response body as a string.
    /// </summary>
    public async Task<string> GenerateSourceDataReport(Guid reportUuid, string dataSourceName,
        string reportName = null)
    {
        return await generateReport(
            "v1/domains/{domainKey}/projects/{projectId}/reports/sourcedata/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{appName=appName}/{reportGuid=reportGuid}/{dataSourceName=dataSourceName}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, dataSourceName, reportName);
    }

    #endregion

    #region Csv

    /// <summary>
    /// The CSV template has no appName or dataSourceName segment; null is passed for the data
    /// source name, and getExportRoute still adds both values.
    /// </summary>
    public string GetExportCsvUrl(Guid reportUuid, string reportName = null)
    {
        kpiRoute route = getExportRoute(
            "v1/domains/{domainKey}/projects/{projectId}/reports/csv/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, null, reportName);
        kpiEndpoint endpoint = CreateEndpoint(route);
        return endpoint.Url;
    }

    /// <summary>
    /// Same CSV route as GetExportCsvUrl, fetched with includeReportContent false and returned as
    /// text.
    /// </summary>
    public async Task<string> GenerateCsvReport(Guid reportUuid, string reportName = null)
    {
        return await generateReport(
            "v1/domains/{domainKey}/projects/{projectId}/reports/csv/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, null, reportName);
    }

    #endregion

    #region Xlsx

    /// <summary>
    /// XLSX export URL, built the same way as the CSV one.
    /// </summary>
    public string GetExportXlsxUrl(Guid reportUuid, string reportName = null)
    {
        kpiRoute route = getExportRoute(
            "v1/domains/{domainKey}/projects/{projectId}/reports/xlsx/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, null, reportName);
        kpiEndpoint endpoint = CreateEndpoint(route);
        return endpoint.Url;
    }

    public async Task<string> GenerateXlsxReport(Guid reportUuid, string reportName = null)
    {
        return await generateReport(
            "v1/domains/{domainKey}/projects/{projectId}/reports/xlsx/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, null, reportName);
    }

    #endregion

    #region Txt

    /// <summary>
    /// reportName has no default here, but a null value still becomes an empty segment value.
    /// </summary>
    public string GetExportTxtUrl(Guid reportUuid, string reportName)
    {
        kpiRoute route = getExportRoute(
            "v1/domains/{domainKey}/projects/{projectId}/reports/txt/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, null, reportName);
        kpiEndpoint endpoint = CreateEndpoint(route);
        return endpoint.Url;
    }

    public async Task<string> GenerateTxtReport(Guid reportUuid, string reportName = null)
    {
        return await generateReport(
            "v1/domains/{domainKey}/projects/{projectId}/reports/txt/{sessionToken=sessionToken}/{domainProfileKey=domainProfileKey}/{domainShareId=domainShareId}/{reportGuid=reportGuid}/{reportName=reportName}/{includeReportContent=includeReportContent}",
            reportUuid, null, reportName);
    }

    #endregion

    /// <summary>
    /// Shared builder for all export routes; it adds every export value whether or not the template
    /// names it. A null profile key, share id or report name becomes an empty string, so a null
    /// reportName yields reportName "". The GUID is written in the default hyphenated 32-digit
    /// form.
    /// </summary>
    private kpiRoute getExportRoute(string uri, Guid reportUuid, string dataSourceName, string reportName = null,
        bool includeReportContent = true)
    {
        kpiRoute route = CreateDefaultRoute(uri);
        route.AddRouteValue("reportGuid", reportUuid.ToString());
        route.AddRouteValue("dataSourceName", dataSourceName);
        route.AddRouteValue("appName", Context.AppName);
        route.AddRouteValue("sessionToken", Context.SessionToken);
        route.AddRouteValue("domainProfileKey", Context.DomainProfileKey ?? "");
        route.AddRouteValue("domainShareId", Context.DomainShareId ?? "");
        route.AddRouteValue("reportName", reportName ?? "");
        route.AddRouteValue("includeReportContent", includeReportContent);
        return route;
    }

    /// <summary>
    /// Sets includeReportContent to false, issues a GET and returns the body as a string;
    /// exceptions from the call reach the caller.
    /// </summary>
    private async Task<string> generateReport(string uri, Guid reportUuid, string dataSourceName, string reportName)
    {
        kpiRoute route = getExportRoute(uri, reportUuid, dataSourceName, reportName, false);
        return await CreateServiceCall(route).Get<string>();
    }

    #region Subscription Methods

    /// <summary>
    /// hubDef is added even when it is null, unlike GetAppReports, which skips an empty hubDef.
    /// </summary>
    public async Task<ReportSubscription> GetDefaultSubscription(string reportName, long reportId,
        string hubDef = null)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/default/{reportName=reportName}/{reportId=reportId}/{hubDef=hubDef}");
        route.AddRouteValue("reportName", reportName);
        route.AddRouteValue("reportId", reportId);
        route.AddRouteValue("hubDef", hubDef);
        return await CreateServiceCall(route).Get<ReportSubscription>();
    }
    public async Task<IEnumerable<ReportSubscription>> ListSubscriptions(string reportName, long reportId,
        string hubDef = null)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/list/{reportName=reportName}/{reportId=reportId}/{hubDef=hubDef}");
        route.AddRouteValue("reportName", reportName);
        route.AddRouteValue("reportId", reportId);
        route.AddRouteValue("hubDef", hubDef);
        return await CreateServiceCall(route).Get<IEnumerable<ReportSubscription>>();
    }
    
    /// <summary>
    /// Only subscriptionId is set, filling the {subscriptionId} segment of the history path.
    /// </summary>
    public async Task<IEnumerable<ReportSubscriptionHistoryItem>> ListSubscriptionHistoryItems(long subscriptionId)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/{subscriptionId}/history/list");
        route.AddRouteValue("subscriptionId", subscriptionId);
        return await CreateServiceCall(route).Get<IEnumerable<ReportSubscriptionHistoryItem>>();
    }

    /// <summary>
    /// Posts the subscription as the request body and reads the response as a sequence of
    /// subscriptions, not the single saved item.
    /// </summary>
    public async Task<IEnumerable<ReportSubscription>> SaveSubscription(ReportSubscription reportSubscription)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/save");
        return await CreateServiceCall(route).Post<IEnumerable<ReportSubscription>, ReportSubscription>(reportSubscription);
    }

    /// <summary>
    /// Posts the whole subscription object to the delete path and reads the response back as a
    /// sequence of subscriptions.
    /// </summary>
    public async Task<IEnumerable<ReportSubscription>> DeleteSubscription(ReportSubscription reportSubscription)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/subscriptions/{subscriptionId}/delete");
        return await CreateServiceCall(route).Post<IEnumerable<ReportSubscription>, ReportSubscription>(reportSubscription);
    }

    #endregion


    public async Task<ReportManagerAppContainerInfoCollection> ListAppContainers()
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reportmanager/appcontainer/list");
        return await CreateServiceCall(route).Get<ReportManagerAppContainerInfoCollection>();
    }

    /// <summary>
    /// reportName and appName are added as given, so null arguments reach the route unchanged.
    /// </summary>
    public async Task<string> GetCompanyLogo(string reportName, string appName)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/reportmanager/companylogo/{reportName=reportName}/{appName=appName}");
        route.AddRouteValue("reportName", reportName);
        route.AddRouteValue("appName", appName);
        return await CreateServiceCall(route).Get<string>();
    }

    public async Task<string> GetProjectLogo()
    {
        kpiRoute route =
            CreateDefaultRoute(
                "v1/domains/{domainKey}/projects/{projectId}/reports/reportmanager/projectlogo");
        return await CreateServiceCall(route).Get<string>();
    }

    /// <summary>
    /// Uses the host path, not v1. Optional segments are filled only when supplied: hubDef must be
    /// non-empty and partitionId must have a value. For example, GetAppReports("App", 5) sets
    /// partitionId 5 and leaves hubDef unset.
    /// </summary>
    public async Task<IEnumerable<ReportInfo>> GetAppReports(string appName, long? partitionId = null,
        string hubDef = null)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/reports/{partitionId:long?}/{hubDef?}");
        route.AddRouteValue("appName", appName);
        if (!string.IsNullOrEmpty(hubDef))
        {
            route.AddRouteValue("hubDef", hubDef);
        }
        if (partitionId.HasValue)
        {
            route.AddRouteValue("partitionId", partitionId);
        }
        return await CreateServiceCall(route).Get<IEnumerable<ReportInfo>>();
    }

    public async Task<ReportRunInfo> GetReportRunInfo(string appName, string reportName, long? partitionId = null,
        string hubDef = null, long? entityId = null)
    {
        kpiRoute route =
            CreateDefaultRoute(
                "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/reportSchema/{reportName=reportName}/{partitionId:long?}/{hubDef?}/{entityId:long?}");
        route.AddRouteValue("appName", appName);
        route.AddRouteValue("reportName", reportName);
        if (!string.IsNullOrEmpty(hubDef))
        {
            route.AddRouteValue("hubDef", hubDef);
        }
        if (partitionId.HasValue)
        {
            route.AddRouteValue("partitionId", partitionId);
        }
        // An entityId of 0 is left out just like null, so both give the same route.
        if (entityId.HasValue && entityId.Value != 0)
        {
            route.AddRouteValue("entityId", entityId);
        }

        var reportRunInfo =
            await CreateServiceCall(route).Get<ReportRunInfo>();
        if (reportRunInfo != null)
        {
            // Replaces ReportSchema in place with its Base64-decoded text, so the returned object
            // holds the decoded form; a null response returns null.
            reportRunInfo.ReportSchema = Base64.DecodeString(reportRunInfo.ReportSchema);
            return reportRunInfo;
        }
        return null;
    }

    /// <summary>
    /// Uses the same optional-segment rules as GetAppReports, but reads the body through
    /// GetStreamPost.
    /// </summary>
    public async Task<string> GetAppReportData(string appName, string reportName, long? partitionId = null,
        string hubDef = null)
    {
        string jsonStr = null;
        kpiRoute route =
            CreateDefaultRoute(
                "host/domains/{domainKey}/projects/{projectId}/apps/{appName}/reportData/{reportName=reportName}/{partitionId:long?}/{hubDef?}");
        route.AddRouteValue("appName", appName);
        route.AddRouteValue("reportName", reportName);
        if (!string.IsNullOrEmpty(hubDef))
        {
            route.AddRouteValue("hubDef", hubDef);
        }
        if (partitionId.HasValue)
        {
            route.AddRouteValue("partitionId", partitionId);
        }

        // The using blocks dispose the reader and the stream once ReadToEnd has buffered the whole
        // body into one string.
        using (var strm = await CreateServiceCall(route).GetStreamPost())
        using (var sr = new StreamReader(strm))
        {
            jsonStr = sr.ReadToEnd();
        }

        return jsonStr;
    }

    /// <summary>
    /// The returned stream is not disposed here, so closing it is left to the caller; the token is
    /// passed on to the GET.
    /// </summary>
    public async Task<kpiHeaderedStream> GetReportDefinitionById(long reportId,
        CancellationToken cancellationToken = default)
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/report/{reportId:long}/definition");
        route.AddRouteValue("reportId", reportId);
        return await CreateServiceCall(route).GetHeaderedStream(cancellationToken);
    }
    /// <summary>
    /// Returns the service's list of app entity schemas, each of which CreateApp can turn into an
    /// App.
    /// </summary>
    public async Task<List<AppEntitySchemas>> AppSchemas(CancellationToken cancellationToken = default)
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/report/design/entityschemas");
        return await CreateServiceCall(route).Get<List<AppEntitySchemas>>(cancellationToken);
    }
}
