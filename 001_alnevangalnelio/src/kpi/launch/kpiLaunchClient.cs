/*
 * Client for the launch flow, built from a context with null passed to the base; each method sends
 * one POST of a request object. Resolve returns its result directly, Access, ForgotPassword and
 * ResendCode wrap theirs in DataResult, and ChangePassword returns a plain Result. ForgotPassword
 * and ResendCode send the same request type to different routes.
 */
using System.Threading;
using System.Threading.Tasks;

using alnevan.galnelio.common;
using alnevan.galnelio.launch;
using alnevan.galnelio.mfa;

namespace alnevan.galnelio.kpi.launch
{
    public class kpiLaunchClient : kpiClient, kpiIClientContextProvider
    {
        public kpiClientContext Context { get; protected set; }


        public kpiLaunchClient(kpiClientContext context)
            : base(null)
        {
            this.Context = context;
        }

        public async Task<LaunchResolveResult> Resolve(LaunchResolveRequest request)
        {
            var route = CreateDefaultRoute("host/launch/resolve");

            return await CreateServiceCall(route).Post<LaunchResolveResult, LaunchResolveRequest>(request);
        }

        public async Task<DataResult<LaunchAccessResult>> Access(LaunchAccessRequest request)
        {
            // Unlike the other routes here, this template has no host/ prefix.
            var route = CreateDefaultRoute("launch/access");

            return await CreateServiceCall(route).Post<DataResult<LaunchAccessResult>, LaunchAccessRequest>(request);
        }

        public async Task<DataResult<LaunchSendCodeResult>> ForgotPassword(LaunchSendCodeRequest request)
        {
            var route = CreateDefaultRoute("host/launch/forgetPassword");

            return await CreateServiceCall(route).Post<DataResult<LaunchSendCodeResult>, LaunchSendCodeRequest>(request);
        }

        public async Task<DataResult<LaunchSendCodeResult>> ResendCode(LaunchSendCodeRequest request)
        {
            var route = CreateDefaultRoute("host/launch/resendCode");

            return await CreateServiceCall(route).Post<DataResult<LaunchSendCodeResult>, LaunchSendCodeRequest>(request);
        }

        public async Task<Result> ChangePassword(LaunchChangePasswordRequest request, string sessionToken)
        {
            var route = CreateDefaultRoute("host/launch/changePassword");

            // This is the only call here that forwards a session token. It is passed as the third
            // argument, after default(CancellationToken), which cannot be cancelled.
            return await CreateServiceCall(route).Post<Result, LaunchChangePasswordRequest>(request, default(CancellationToken), sessionToken);
        }

    }
}
