/*
 * Client for project extract and boolean domain setting calls. It is built from a
 * kpiInternalClient and inherits that client's context and route defaults. Each method fills a
 * route template, issues one service call with 5 as the second CreateServiceCall argument, and
 * returns the deserialized reply.
 */
using System;
using System.Threading.Tasks;
using alnevan.galnelio.configuration;
using alnevan.galnelio.user;

namespace alnevan.galnelio.kpi.domain.internals
{
    public class kpiAlnevanInternalClient : kpiClient
    {
        public kpiAlnevanInternalClient(kpiInternalClient kpiInternalClient) : base(kpiInternalClient)
        {

        }

        /// <summary>
        /// Fetches an extract of the current project. The definition string goes into the route,
        /// not into a request body.
        /// </summary>
        public async Task<ProjectExtract> CreatProjectExtract(string definition)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/createExtract/{definition=definition}");
            route.AddRouteValue("definition", definition);
            return await CreateServiceCall(route, 5).Get<ProjectExtract>();
        }

        /// <summary>
        /// Posts an extract back as the request body and returns the server's string reply.
        /// </summary>
        public async Task<string> CreateProjectFromExtract(ProjectExtract projectExtract)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/createFromExtract/{definition=definition}");            
            return await CreateServiceCall(route, 5).Post<string, ProjectExtract>(projectExtract);
        }

        public async Task<bool> GetBoolDomainSetting(string settingName)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/settings/{settingName}/bool");
            route.AddRouteValue("settingName", settingName);
            return await CreateServiceCall(route, 5).Get<bool>();
        }

        /// <summary>
        /// Writes the value with a PUT to the same route the getter reads, and returns the bool the
        /// server sends back.
        /// </summary>
        public async Task<bool> SetBoolDomainSetting(string settingName, bool value)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/settings/{settingName}/bool");
            route.AddRouteValue("settingName", settingName);
            return await CreateServiceCall(route, 5).Put<bool>(value);
        }
    }

    /// <summary>
    /// Raw bytes of an extract, as returned by CreatProjectExtract and accepted by
    /// CreateProjectFromExtract.
    /// </summary>
    public class ProjectExtract
    {
        public byte[] Data { get; set; }
    }
}
