/*
 * Account client for out-of-office configurations. One GET returns every configuration, and two
 * POSTs write them back: either the whole list at once, or a single configuration addressed by its
 * domain. Each method builds a route with CreateDefaultRoute, fills any placeholders, and awaits
 * one service call. The single update takes an optional profile key that fills an optional route
 * segment.
 */
using alnevan.galnelio.account.preferences.navigation;
using alnevan.galnelio.domain;
using alnevan.galnelio.kpi.account.outofoffice;
using alnevan.galnelio.notification;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.outofoffice
{
    public class kpiOutOfOfficeClient : kpiClient
    {
        public kpiOutOfOfficeClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient)
        {
        }

        /// <summary>
        /// Gets all domain out-of-office configurations.
        /// </summary>
        public async Task<List<OutOfOfficeConfiguration>> GetAllOutOfOfficeSettings()
        {
            var route = CreateDefaultRoute("host/account/outofofficesettings/all");
            // The list is returned exactly as the service call produces it, with no filtering or
            // merging here.
            return await CreateServiceCall(route).Get<List<OutOfOfficeConfiguration>>();
        }

        /// <summary>
        /// Updates all out-of-office configurations.
        /// </summary>
        /// <param name="outOfOfficeConfigurations">List of updated <see cref="OutOfOfficeConfiguration"/>.</param>
        public async Task<bool> UpdateAllOutOfOfficeSettings(List<OutOfOfficeConfiguration> outOfOfficeConfigurations)
        {
            var route = CreateDefaultRoute("inernal/account/outofofficesettings/update/all");
            return await CreateServiceCall(route).Post<bool, List<OutOfOfficeConfiguration>>(outOfOfficeConfigurations);
        }

        /// <summary>
        /// Updates a single out-of-office configuration.
        /// </summary>
        /// <param name="outOfOfficeConfiguration">Updated <see cref="OutOfOfficeConfiguration"/>.</param>
        /// <param name="domainProfileKey">Optional.</param>
        public async Task<bool> UpdateOutOfOfficeSettings(OutOfOfficeConfiguration outOfOfficeConfiguration, DomainProfileKey domainProfileKey = null)
        {
            var route = CreateDefaultRoute("inernal/domains/{domainKey}/outofofficesettings/update/{domainProfileKey?}");
            // The domain key is read from the configuration's own DomainProfileKey; if that is
            // null, a null value is added for the domainKey placeholder.
            route.AddRouteValue("domainKey", outOfOfficeConfiguration.DomainProfileKey?.DomainKey);
            // The optional trailing segment comes from the separate domainProfileKey argument via
            // ToString, and it receives null when that argument is omitted.
            route.AddRouteValue("domainProfileKey", domainProfileKey?.ToString());
            
            // The whole configuration is also posted as the body, so its domain appears both in
            // the route and in the payload.
            return await CreateServiceCall(route).Post<bool, OutOfOfficeConfiguration>(outOfOfficeConfiguration);
        }
    }
}
