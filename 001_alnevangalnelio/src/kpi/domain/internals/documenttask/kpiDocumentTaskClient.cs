/*
 * Calls the host document-task endpoints for the current domain and project. CheckMatch, Link and
 * Unlink each post a DocumentTaskLink and deserialize their own result type. Command posts a
 * DocumentTask to a route that carries an identifier and a target entity id. Every call uses a
 * five-minute timeout.
 */
using alnevan.galnelio.app.documenttask;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.internals.documenttask
{
    public class kpiDocumentTaskClient : kpiClient
    {
        /// <summary>
        /// Accepts any kpiClient as its parent and passes it to the base constructor.
        /// </summary>
        public kpiDocumentTaskClient(kpiClient parent) : base(parent)
        {
        }

        public async Task<DocumentTaskMatch> CheckMatch(DocumentTaskLink documentTaskLink)
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/documenttask/checkmatch");
            return await CreateServiceCall(route, 5).Post<DocumentTaskMatch, DocumentTaskLink>(documentTaskLink);
        }

        public async Task<LinkResult> Link(DocumentTaskLink createLink)
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/documenttask/link");
            return await CreateServiceCall(route, 5).Post<LinkResult, DocumentTaskLink>(createLink);
        }

        /// <summary>
        /// Posts the existing link and returns the response body as a string.
        /// </summary>
        public async Task<string> Unlink(DocumentTaskLink existingLink)
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/documenttask/unlink");
            return await CreateServiceCall(route, 5).Post<string, DocumentTaskLink>(existingLink);
        }

        /// <summary>
        /// identifier and documentTaskTargetEntityId fill route segments, while the DocumentTask
        /// itself is sent as the body.
        /// </summary>
        public async Task<string> Command(DocumentTask documentTask, string identifier, long documentTaskTargetEntityId)
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/documenttask/command/{identifier=identifier}/{documentTaskTargetEntityId=documentTaskTargetEntityId}");
            route.AddRouteValue("identifier", identifier);
            route.AddRouteValue("documentTaskTargetEntityId", documentTaskTargetEntityId);
            return await CreateServiceCall(route, 5).Post<string, DocumentTask>(documentTask);
        }
    }
}
