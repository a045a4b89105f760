/*
 * Wraps the remote data-scope endpoints that read and change which domain entities are assigned to
 * the current project, for one entity definition name and query type. Each call starts from
 * CreateDefaultRoute, adds its own route values and sends the request through CreateServiceCall.
 * AssignedDomainEntitiesRequest is the shared body for both the update and the add-all calls.
 * AssignedDomainEntitiesResult carries the outcome of an update.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using alnevan.galnelio.common;

namespace alnevan.galnelio.kpi.domain.datascope;

/// <summary>
/// Request body for both write endpoints. AddAllDomainEntities fills only the name, query type and
/// add event, so the lists stay null there.
/// </summary>
public class AssignedDomainEntitiesRequest
{
    public string EntityDefName { get; set; }
    public string QueryType { get; set; }
    public List<long> AddedEntityIds { get; set; }
    public List<long> RemovedEntityIds { get; set; }
    public bool SkipParentCheck { get; set; }
    public string OnAddEvent { get; set; }
    public string OnRemoveEvent { get; set; }
}

public class AssignedDomainEntitiesResult:Result
{
    /// <summary>
    /// Read from the update response. It is reported next to the SkipParentCheck flag sent in the
    /// request.
    /// </summary>
    public bool RemovingEntitiesAreParentsOfLocalEntities { get; set; }
    public AssignedDomainEntitiesResult()
    {
    }

    /// <summary>
    /// Passes the caption and message to the base Result, to build a failed result without calling
    /// the server.
    /// </summary>
    public AssignedDomainEntitiesResult(string errorCaption, string errorMessage) : base(errorCaption, errorMessage)
    {
    }
}
public class kpiDataScopeClient : kpiClient
{
    public kpiDataScopeClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    /// <summary>
    /// The template carries defaults such as {entityDefName=entityDefName}, but AddRouteValue
    /// always supplies both segments from the arguments.
    /// </summary>
    public async Task<List<long>> GetAssignedDomainEntities(string entityDef, string queryType)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datascope/domain/assigned/entities/get/{entityDefName=entityDefName}/{queryType=queryType}");
        route.AddRouteValue("entityDefName", entityDef);
        route.AddRouteValue("queryType", queryType);
        
        return await CreateServiceCall(route, 5).Get<List<long>>();
    }

    public async Task<AssignedDomainEntitiesResult> UpdateAssignedDomainEntities(string entityDef, string queryType,
        bool skipParentCheck, IEnumerable<long> addedIds, IEnumerable<long> removedIds, string onAddEventName, string onRemoveEventName)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datascope/domain/assigned/entities/update");;
        // new List<long>(...) copies both sequences before sending, so neither addedIds nor
        // removedIds may be null; the List constructor throws ArgumentNullException on null.
        return await CreateServiceCall(route, 5).Post<AssignedDomainEntitiesResult, AssignedDomainEntitiesRequest>(new AssignedDomainEntitiesRequest()
        {
            EntityDefName = entityDef, QueryType = queryType, SkipParentCheck = skipParentCheck, AddedEntityIds = new List<long>(addedIds),
            RemovedEntityIds = new List<long>(removedIds),
            OnAddEvent = onAddEventName,
            OnRemoveEvent = onRemoveEventName
        });
    }

    /// <summary>
    /// Returns only a bool from the server. No removal list or skip flag is sent, so
    /// SkipParentCheck stays false.
    /// </summary>
    public async Task<bool> AddAllDomainEntities(string entityDef, string queryType, string onAddEventName)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datascope/domain/assigned/entities/addall");;
        return await CreateServiceCall(route, 5).Post<bool, AssignedDomainEntitiesRequest>(new AssignedDomainEntitiesRequest()
        {
            EntityDefName = entityDef, QueryType = queryType, OnAddEvent = onAddEventName
        });
    }
}
