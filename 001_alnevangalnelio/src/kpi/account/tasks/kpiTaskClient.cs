/*
 * Calls the task endpoints of the account service and plugs them into the static-app client base,
 * with TaskLogData as its log type. Each method builds a route from a template with
 * CreateDefaultRoute, fills any placeholder, then awaits a GET or POST through CreateServiceCall
 * and returns the deserialized result.
 */
namespace alnevan.galnelio.kpi.account.tasks {
    using alnevan.galnelio.common;
    using alnevan.galnelio.hub;
    using alnevan.galnelio.kpi.account.staticapplication;
    using alnevan.galnelio.staticapplication.log;
    using alnevan.galnelio.task;
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// 
    ///  Methods for data management in a static application
    /// 
    /// </summary>
    public class kpiTaskClient : kpiStaticAppClient<TaskLogData> {

        public kpiTaskClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient) {
        }

        /// <summary>
        /// GETs the active-task summary; the route has no placeholders to fill.
        /// </summary>
        public async Task<ActiveTasksInfo> Info() {
            var route = CreateDefaultRoute("host/account/tasks/info");
            return await CreateServiceCall(route).Get<ActiveTasksInfo>();
        }

        /// <summary>
        /// The task id from the request goes into the route, and the same request object is also
        /// sent as the POST body.
        /// </summary>
        public async Task<DataResult<TaskViewResult>> GetTaskView(TaskViewRequest request) {
            var route = CreateDefaultRoute("host/account/task/view/{alnevanPersonTaskId}");
            route.AddRouteValue("alnevanPersonTaskId", request.AlnevanPersonTaskId);
            return await CreateServiceCall(route).Post<DataResult<TaskViewResult>, TaskViewRequest>(request);
        }

        /// <summary>
        /// Delegates to the base overload with the fixed app name "TaskApp", which SaveLog and
        /// DeleteLog also pass.
        /// </summary>
        public override async Task<StaticAppInfo> GetAppInfo() {
            return await GetAppInfo("TaskApp");
        }

        /// <summary>
        /// Posts the whole request event as the body; unlike the other overrides it names its own
        /// route instead of going through a base helper.
        /// </summary>
        public override async Task<DataResult<LogDataRequestResult<TaskLogData>>> RequestData(LogDataRequestEvent requestEvent) {
            var route = CreateDefaultRoute("host/account/tasks");
            return await CreateServiceCall(route).Post<DataResult<LogDataRequestResult<TaskLogData>>, LogDataRequestEvent>(requestEvent);
        }

        public override async Task<LogInfo> SaveLog(string listKey, LogInfo logInfo) {
            return await SaveLog("TaskApp", listKey, logInfo);
        }

        public override async Task<Result> DeleteLog(string listKey, long logId) {
            return await DeleteLog("TaskApp", listKey, logId);
        }
    }
}
