/*
 * Manages the account's favorite projects. Add and Remove post a ProjectKey, and List fetches the
 * favorites as partition information with an includeWeather flag. All routes use the v1 prefix
 * rather than the host prefix used by the other account clients.
 */
using alnevan.galnelio.hub.partition;
using alnevan.galnelio.kpi.account.projects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.projects.favorites
{
    public class kpiFavoritesClient : kpiClient
    {
        public kpiFavoritesClient(kpiClient parent) : base(parent)
        { 
        }

        public async Task<PartitionInfo> Add(ProjectKey projectKey)
        {
            var route = CreateDefaultRoute("v1/account/projects/favorites/add");
            // Add returns the PartitionInfo of the project just added, while Remove returns only a
            // boolean.
            return await CreateServiceCall(route).Post<PartitionInfo, ProjectKey>(projectKey);
        }

        /// <summary>
        /// The includeWeather segment is always set, so false is sent as false.
        /// </summary>
        public async Task<PartitionInfoCollection> List(bool includeWeather)
        {
            var route = CreateDefaultRoute("v1/account/projects/favorites/list/{includeWeather=includeWeather}");
            route.AddRouteValue("includeWeather", includeWeather);
            return await CreateServiceCall(route).Get<PartitionInfoCollection>();
        }

        public async Task<bool> Remove(ProjectKey projectKey)
        {
            var route = CreateDefaultRoute("v1/account/projects/favorites/remove");
            return await CreateServiceCall(route).Post<bool,ProjectKey>(projectKey);
        }
    }
}
