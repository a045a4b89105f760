/*
 * Two-step enrollment client: EnrollStartAsync posts with the username and code in the path, then
 * EnrollAsync sends them again plus the TOTP code. Both POSTs send no body, so every input travels
 * in the URL. Nothing here enforces that the start call comes first.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.mfa
{
    public class kpiMfaClient : kpiClient, kpiIClientContextProvider
    {
        public kpiClientContext Context { get; protected set; }


        public kpiMfaClient(kpiClientContext context)
            : base(null)
        {
            this.Context = context;
        }

        public async Task<alnevan.galnelio.mfa.MfaEnrollStartResult> EnrollStartAsync(string username, string code)
        {
            var route = CreateDefaultRoute("host/mfa/enroll/start/{username}/{code}");
            route.AddRouteValue("username", username);
            route.AddRouteValue("code", code);

            return await CreateServiceCall(route).Post<alnevan.galnelio.mfa.MfaEnrollStartResult>();
        }

        public async Task<alnevan.galnelio.mfa.MfaEnrollResult> EnrollAsync(string username, string code, string totpCode)
        {
            // The route placeholder is {totp} while the parameter is totpCode, so the value is
            // added under the placeholder's name.
            var route = CreateDefaultRoute("host/mfa/enroll/{username}/{code}/{totp}");
            route.AddRouteValue("username", username);
            route.AddRouteValue("code", code);
            route.AddRouteValue("totp", totpCode);

            return await CreateServiceCall(route).Post<alnevan.galnelio.mfa.MfaEnrollResult>();
        }

    }
}
