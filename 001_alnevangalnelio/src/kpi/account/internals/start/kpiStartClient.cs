/*
 * Fetches a host's start-up data from the service through one route on the kpiClient base.
 */
using System;
using System.Threading.Tasks;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.account.internals.start
{
    public class kpiStartClient : kpiClient
    {
        #region Constructors and Destructors

        public kpiStartClient(kpiAccountClient kpiAccountClient)
            : base(kpiAccountClient)
        {
        }

        #endregion
        #region Public Methods

		/// <summary>
		/// The template becomes host/account/start/host/{host=host}, without the v1 prefix the file
		/// sync routes use, and the reply is read as a StartHostInfo.
		/// </summary>
		public async Task<StartHostInfo> Host(string host)
		{
			kpiRoute route = CreateDefaultRoute($"host/account/start/host/{{host=host}}");
			route.AddRouteValue("host", host);

			return await CreateServiceCall(route).Get<StartHostInfo>();
		}

        #endregion
    }
}
