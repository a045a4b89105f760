/*
 * Runs a static-application search for the account by posting a SearchRequest and returning the
 * wrapped list of SearchResult items; the constructor takes a parent client, as the projects
 * clients do.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.staticapplication.search;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.staticapplication
{
    public class kpiStaticSearch : kpiClient
    {
        public kpiStaticSearch(kpiClient parent) : base(parent)
        { 
        }

        public async Task<DataResult<List<SearchResult>>> Search(SearchRequest request)
        {
            var route = CreateDefaultRoute("host/account/staticsearch/search");
            return await CreateServiceCall(route).Post<DataResult<List<SearchResult>>,SearchRequest>(request);
        }
    }
}
