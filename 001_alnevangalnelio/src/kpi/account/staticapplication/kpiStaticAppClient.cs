/*
 * Base class for static-application clients that implements IStaticAppKpiClient<T>. GetAppInfo,
 * SaveLog and DeleteLog are abstract, and each has a protected overload taking an app key that
 * sends the matching staticapp request; a derived client overrides them by calling these overloads
 * with its own key, as the messages client does. RequestData is abstract with no helper, so each
 * derived client builds its own route for it. Share management is implemented here in full and
 * takes the app key as an argument instead of a fixed key.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.hub;
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.staticapplication.log;
using alnevan.galnelio.staticapplication.share;

namespace alnevan.galnelio.kpi.account.staticapplication
{
    public abstract class kpiStaticAppClient<T> : kpiClient, IStaticAppKpiClient<T>
    {
        public kpiStaticAppClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient)
        {
        }

        #region StaticAppKpiClient<T> implementation
        public abstract Task<StaticAppInfo> GetAppInfo();

        protected async Task<StaticAppInfo> GetAppInfo(string appKey)
        {
            // The app key fills the only placeholder, so one route serves every static app.
            var route = CreateDefaultRoute("host/account/staticapp/info/{appKey}");
            route.AddRouteValue("appKey", appKey);
            return await CreateServiceCall(route).Get<StaticAppInfo>();
        }

        public abstract Task<DataResult<LogDataRequestResult<T>>> RequestData(LogDataRequestEvent requestEvent);

        public abstract Task<LogInfo> SaveLog(string listKey, LogInfo logInfo);

        protected async Task<LogInfo> SaveLog(string appKey, string listKey, LogInfo logInfo)
        {
            // Both keys go in the path and the log goes in the POST body; the LogInfo the service
            // sends back is returned to the caller.
            var route = CreateDefaultRoute("host/account/staticapp/log/save/{appKey}/{listKey}");
            route.AddRouteValue("appKey", appKey);
            route.AddRouteValue("listKey", listKey);
            return await CreateServiceCall(route).Post<LogInfo, LogInfo>(logInfo);
        }

        public abstract Task<Result> DeleteLog(string listKey, long logId);

        protected async Task<Result> DeleteLog(string appKey, string listKey, long logId)
        {
            // Deletion is a GET with the app key, list key and log id all in the path.
            var route = CreateDefaultRoute("host/account/staticapp/log/delete/{appKey}/{listKey}/{logId}");
            route.AddRouteValue("appKey", appKey);
            route.AddRouteValue("listKey", listKey);
            route.AddRouteValue("logId", logId);

            return await CreateServiceCall(route).Get<Result>();
        }

        public async Task<DataResult<IEnumerable<AlnevanPersonShare>>> GetShares(string appKey, string appListKey, long? hostDomainId)
        {
            // hostDomainId fills an optional trailing segment and is added even when it is null.
            var route = CreateDefaultRoute("host/account/staticapp/shares/{appKey}/{appListKey}/{hostDomainId?}");
            route.AddRouteValue("appKey", appKey);
            route.AddRouteValue("appListKey", appListKey);
            route.AddRouteValue("hostDomainId", hostDomainId);

            return await CreateServiceCall(route).Get<DataResult<IEnumerable<AlnevanPersonShare>>>();
        }

        public async Task<DataResult<bool>> StartShare(AlnevanPersonShare alnevanPersonShare)
        {
            // Start and update both post the whole share object, while ending a share needs only
            // its id in the path.
            var route = CreateDefaultRoute("host/account/staticapp/shares/start");
            return await CreateServiceCall(route).Post<DataResult<bool>, AlnevanPersonShare>(alnevanPersonShare);
        }

        public async Task<DataResult<bool>> RemoveShare(long alnevanPersonShareId)
        {
            var route = CreateDefaultRoute("host/account/staticapp/shares/end/{id}");
            route.AddRouteValue("id", alnevanPersonShareId);

            return await CreateServiceCall(route).Get<DataResult<bool>>();
        }

        public async Task<DataResult<bool>> UpdateShare(AlnevanPersonShare alnevanPersonShare)
        {
            var route = CreateDefaultRoute("host/account/staticapp/shares/update");
            return await CreateServiceCall(route).Post<DataResult<bool>, AlnevanPersonShare>(alnevanPersonShare);
        }

        #endregion
    }
}
