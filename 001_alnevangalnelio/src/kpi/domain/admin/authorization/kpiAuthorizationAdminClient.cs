/*
 * Manages project authorization credentials in three families: outbound, inbound and SFTP. Each
 * family has a list call, an inherit call and an override call, and inbound and SFTP also have
 * generate calls. Every method builds a route under
 * v1/domains/{domainKey}/projects/{projectId}/admin/authorization with CreateDefaultRoute and
 * sends it through CreateServiceCall. GetCredentials picks one of the three list calls from an
 * AuthorizationType. The inherit and override calls await the POST but drop its CredentialsInfo
 * reply.
 */
namespace alnevan.galnelio.kpi.domain.admin.authorization {
    using alnevan.galnelio.authorization;
    using alnevan.galnelio.kpi;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// 
    /// Authorization Admin class definition. 
    /// 
    /// </summary>
    public class kpiAuthorizationAdminClient : kpiClient {

        public kpiAuthorizationAdminClient(kpiClient parent) : base(parent) {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetPublicKey() {
            // The key comes back from a GET, deserialized as a plain string.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/publickey");
            return await CreateServiceCall(route).Get<string>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<CredentialsInfo> GenerateInboundCredentials() {
            // Generation uses GET, not POST, and returns the single generated CredentialsInfo.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/generate");
            return await CreateServiceCall(route).Get<CredentialsInfo>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="authorizationType"></param>
        /// <returns></returns>
        public async Task<IEnumerable<CredentialsInfo>> GetCredentials(AuthorizationType authorizationType) {
            // Outbound and Sftp are matched explicitly. Any other AuthorizationType value, Inbound
            // included, falls to the last branch and lists inbound credentials.
            if (authorizationType == AuthorizationType.Outbound) {
                return await OutboundCredentials();
            } else if (authorizationType == AuthorizationType.Sftp) {
                return await SftpCredentials();
            } else {
                return await InboundCredentials();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<CredentialsInfo>> OutboundCredentials() {
            // Lists outbound credentials for the project with a GET.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/outbound/credentials/list");
            return await CreateServiceCall(route).Get<IEnumerable<CredentialsInfo>>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public async Task OutboundCredentialsInherit(string name) {
            // Only the credential name is sent, as the POST body; the CredentialsInfo the server
            // returns is discarded.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/outbound/credentials/inherit");
            await CreateServiceCall(route).Post<CredentialsInfo, string>(name);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public async Task OutboundCredentialsOverride(CredentialsInfo credentials) {
            // Sends the full CredentialsInfo as the body, including accountPassword if set; the
            // returned CredentialsInfo is discarded.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/outbound/credentials/override");
            await CreateServiceCall(route).Post<CredentialsInfo, CredentialsInfo>(credentials);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<CredentialsInfo>> InboundCredentials() {
            // Inbound list; GetCredentials also ends here for any type other than Outbound or
            // Sftp.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/list");
            return await CreateServiceCall(route).Get<IEnumerable<CredentialsInfo>>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public async Task InboundCredentialsInherit(string name) {
            // Same pattern as OutboundCredentialsInherit on the inbound route: the name is the
            // body and the reply is ignored.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/inherit");
            await CreateServiceCall(route).Post<CredentialsInfo, string>(name);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public async Task InboundCredentialsOverride(CredentialsInfo credentials) {
            // Inbound counterpart of OutboundCredentialsOverride.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/inbound/credentials/override");
            await CreateServiceCall(route).Post<CredentialsInfo, CredentialsInfo>(credentials);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<CredentialsInfo> GenerateSftpCredentials() {
            // Like GenerateInboundCredentials, a body-less GET that returns the generated
            // CredentialsInfo.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/generate");
            return await CreateServiceCall(route).Get<CredentialsInfo>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<CredentialsInfo>> SftpCredentials() {
            // Target of GetCredentials when the type is Sftp.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/list");
            return await CreateServiceCall(route).Get<IEnumerable<CredentialsInfo>>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public async Task SftpCredentialsInherit(string name) {
            // Posts only the name and discards the reply, as the other inherit calls do.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/inherit");
            await CreateServiceCall(route).Post<CredentialsInfo, string>(name);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="credentials"></param>
        /// <returns></returns>
        public async Task SftpCredentialsOverride(CredentialsInfo credentials) {
            // Posts the full CredentialsInfo to the SFTP override route and ignores the reply.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/authorization/sftp/credentials/override");
            await CreateServiceCall(route).Post<CredentialsInfo, CredentialsInfo>(credentials);
        }
    } // End of KpiAuthorizationAdminClient class definition.
} // End of alnevan.galnelio namespace.
