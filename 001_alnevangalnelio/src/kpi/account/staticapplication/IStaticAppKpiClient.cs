/*
 * Async client for a static app's data: it requests typed log data, reads app info, saves and
 * deletes logs in a named list, and fetches person shares for an app list.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.hub;
using alnevan.galnelio.staticapplication;
using alnevan.galnelio.staticapplication.log;
using alnevan.galnelio.staticapplication.share;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.staticapplication
{
    public interface IStaticAppKpiClient<T>
    {
        Task<DataResult<LogDataRequestResult<T>>> RequestData(LogDataRequestEvent requestEvent);
        Task<StaticAppInfo> GetAppInfo();
        Task<LogInfo> SaveLog(string listKey, LogInfo logInfo);
        Task<Result> DeleteLog(string listKey, long logId);
        Task<DataResult<IEnumerable<AlnevanPersonShare>>> GetShares(string appName, string appListKey, long? hostDomainId);
    }
}
