/*
 * Calls work breakdown item endpoints for the current domain and project through the base
 * kpiClient route and call helpers. It also creates the cost breakdown client, passing itself as
 * that client's parent. Every item method fills route placeholders and awaits a typed GET.
 */
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.kpi.domain.workbreakdown;
 
namespace alnevan.galnelio.kpi.domain.media
{
    public class kpiWorkBreakdownClient : kpiClient
    {
        public kpiWorkBreakdownClient(kpiClient parent) : base(parent) { }
 
        /// <summary>
        /// Returns a new kpiCostBreakdownClient on each call, built from this client.
        /// </summary>
        public kpiCostBreakdownClient CostBreakdown()
        {
            return new kpiCostBreakdownClient(this);
        }
 
        #region Items
        public async Task<Item> ItemAdd(string itemKey,string description)
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/add/{itemKey=itemKey}/{description=description}/{budgetEstimatedQuantity=budgetEstimatedQuantity}/{budgetEstimatedUnitValue=budgetEstimatedUnitValue}");
            // Only itemKey and description are filled here.
            serviceRoute.AddRouteValue("itemKey", itemKey); 
            serviceRoute.AddRouteValue("description", description); 
            return await CreateServiceCall(serviceRoute).Get<Item>();
        }
 
        /// <summary>
        /// The default empty units string is still added as a route value.
        /// </summary>
        public async Task<ListWorkBreakdown> ListAll(string units = "")
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/list/all/{units=units}");
            serviceRoute.AddRouteValue("units", units);
            return await CreateServiceCall(serviceRoute).Get<ListWorkBreakdown>();
        }

        public async Task<Result> ItemDelete(long entityId)
        {
            // The entity id goes into the route as text, and the reply is a Result.
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/workbreakdown/items/{entityId}/delete");
            serviceRoute.AddRouteValue("entityId", entityId.ToString());
            return await CreateServiceCall(serviceRoute).Get<Result>();
        }
 
        #endregion
    }
}
