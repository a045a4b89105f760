/*
 * Sub-client for the project's work-breakdown column configuration. Both calls use the
 * project-scoped workbreakdown routes and call CreateServiceCall without a second argument.
 */
using System;
using System.Threading.Tasks;
using alnevan.galnelio.@file;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.kpi.domain.internals
{
    public class kpiInternalWorkBreakdownClient : kpiClient
    {
        public kpiInternalWorkBreakdownClient(kpiInternalClient kpiInternalClient) : base(kpiInternalClient)
        {

        }

        /// <summary>
        /// Returns the column configuration as the server's string.
        /// </summary>
        public async Task<string> ExportColumnConfiguration()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/workbreakdown/export");
            return await CreateServiceCall(route).Get<string>();
        }

        /// <summary>
        /// Posts the definition string as the body and returns the server's string reply.
        /// </summary>
        public async Task<string> ImportColumnConfiguration(string definition)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/workbreakdown/import");
            return await CreateServiceCall(route).Post<string, string>(definition);
        }
    }
}
