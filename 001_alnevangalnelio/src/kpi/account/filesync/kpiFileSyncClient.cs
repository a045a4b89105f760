/*
 * Sends an account's file sync requests to the service through the kpiClient base. Each method
 * builds a route from a template with CreateDefaultRoute and fills every placeholder by name with
 * AddRouteValue. It then awaits CreateServiceCall(route) with Get or Post and returns the typed
 * reply or drops it. Host-level calls key on the host alone. Project-level calls add a domain key
 * and a project id. The entity include and exclude calls key on project and domain project ids.
 * None of these methods keeps state of its own between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.filesync
{
    /// <summary>
    /// Each method here wraps one service route, and the constructor hands the account client to
    /// the base.
    /// </summary>
    public class kpiFileSyncClient : kpiClient
    {
        #region Constructors and Destructors

        public kpiFileSyncClient(kpiAccountClient kpiAccountClient)
            : base(kpiAccountClient)
        {
        }


        #endregion
        #region Public Methods

		/// <summary>
		/// Asks the service for the data used to set up local files on the given host.
		/// </summary>
		public async Task<LocalFilesInitializeData> Initialize(string host)
		{
            // Doubled braces in the interpolated string come out as single braces, so the template
            // reads v1/account/filesync/initialize/{host=host}. Its host placeholder is filled on
            // the next line.
            kpiRoute route = CreateDefaultRoute($"v1/account/filesync/initialize/{{host=host}}");
			route.AddRouteValue("host", host);

			return await CreateServiceCall(route).Get<LocalFilesInitializeData>();
		}

        /// <summary>
        /// Lists the host's file sync entries; by default only active projects are requested.
        /// </summary>
        public async Task<List> List(string host, bool onlyActiveProjects = true)
        {
            kpiRoute route = CreateDefaultRoute($"v1/account/filesync/list/{{host=host}}/{{onlyActiveProjects=onlyActiveProjects}}");

			route.AddRouteValue("host", host);
			// Booleans travel as text here, so the default true reaches the route as "True", from
			// bool.ToString.
			route.AddRouteValue("onlyActiveProjects", onlyActiveProjects.ToString());

			return await CreateServiceCall(route).Get<List>();
		}

        /// <summary>
        /// Turns on sync for a host at the given local path and returns the resulting FileSync with
        /// its projects.
        /// </summary>
        public async Task<FileSync> Enable(string host, string localPath, bool userSettingsInstalled, bool isMigrating = false)
		{
            kpiRoute route = CreateDefaultRoute($"v1/account/filesync/enable/{{host=host}}/{{localPath=localPath}}/{{userSettingsInstalled=userSettingsInstalled}}/{{isMigrating=isMigrating}}");

			route.AddRouteValue("host", host);
			route.AddRouteValue("localPath", localPath);
            route.AddRouteValue("userSettingsInstalled", userSettingsInstalled.ToString());
            // AddRouteValue also takes the bool as is here, as it takes the long projectId in
            // IsProjectArchived.
            route.AddRouteValue("isMigrating", isMigrating);

			return await CreateServiceCall(route).Get<FileSync>();
		}

        /// <summary>
        /// Turns off sync for the host. The string reply is awaited so any exception from the call
        /// still reaches the caller, but its text is dropped.
        /// </summary>
        public async Task Disable(string host)
        {
            kpiRoute route = CreateDefaultRoute($"v1/account/filesync/disable/{{host=host}}");

            route.AddRouteValue("host", host);

            await CreateServiceCall(route).Get<string>();
        }

        /// <summary>
        /// Keyed only on domain key and project id, with no host, and returns the service's yes or
        /// no.
        /// </summary>
        public async Task<bool> IsProjectArchived(string domainKey, long projectId)
        {
            kpiRoute route = CreateDefaultRoute("v1/account/filesync/IsProjectArchived/{domainKey=domainKey}/{projectId=projectId}");

            route.AddRouteValue("domainKey", domainKey);
            route.AddRouteValue("projectId", projectId);

            return await CreateServiceCall(route).Get<bool>();
        }

        /// <summary>
        /// Returns the service's bool reply for resetting the host as is; nothing here checks it.
        /// </summary>
        public async Task<bool> Reset(string host)
        {
            kpiRoute route = CreateDefaultRoute("v1/account/filesync/reset/{host=host}");
            route.AddRouteValue("host", host);
            return await CreateServiceCall(route).Get<bool>();
        }

        /// <summary>
        /// Turns on sync for one project on a host under the given folder name and returns the
        /// project entry the service reports.
        /// </summary>
        public async Task<FileSyncProject> ProjectEnable(string domainKey, string host, long projectId, string projectFolderName, bool userSettingsInstalled)
		{
			// domainKey, host and projectId use bare placeholders such as {domainKey}, while the
			// trailing segments use the name=name form; all of them are filled by name below.
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/projects/{{projectId}}/enable/{{projectFolderName=projectFolderName}}/{{userSettingsInstalled=userSettingsInstalled}}");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);
			route.AddRouteValue("projectId", projectId.ToString());
			route.AddRouteValue("projectFolderName", projectFolderName);
			route.AddRouteValue("userSettingsInstalled", userSettingsInstalled.ToString());

			return await CreateServiceCall(route).Get<FileSyncProject>();
		}

		/// <summary>
		/// Fetches the current sync entry for a project on a host by project id.
		/// </summary>
		public async Task<FileSyncProject> GetCurrentProject(string domainKey, string host, long projectId)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/projects/{{projectId}}/current");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);
			route.AddRouteValue("projectId", projectId.ToString());

			return await CreateServiceCall(route).Get<FileSyncProject>();
		}

		/// <summary>
		/// Same lookup as GetCurrentProject, but found by path, which goes into the route as a
		/// value.
		/// </summary>
		public async Task<FileSyncProject> GetCurrentProjectByPath(string domainKey, string host, string path)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/projectbypath/{{path=path}}");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);
			route.AddRouteValue("path", path);

			return await CreateServiceCall(route).Get<FileSyncProject>();
		}

		/// <summary>
		/// Marks an entity as included in sync for a project. type is passed as text, and the
		/// string reply is dropped.
		/// </summary>
		public async Task IncludeFileSyncEntity(long projectId, long domainProjectId, long entityId, string path, string type)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/projects/{{projectId}}/domainProjects/{{domainProjectId}}/include/entity/{{entityId}}/{{path=path}}/{{type=type}}");

			route.AddRouteValue("projectId", projectId.ToString());
			route.AddRouteValue("domainProjectId", domainProjectId.ToString());
			route.AddRouteValue("entityId", entityId.ToString());
			route.AddRouteValue("path", path);
			route.AddRouteValue("type", type);

			await CreateServiceCall(route).Get<string>();
		}

		/// <summary>
		/// Mirrors IncludeFileSyncEntity but uses the exclude segment, so the entity is left out of
		/// sync.
		/// </summary>
		public async Task ExcludeFileSyncEntity(long projectId, long domainProjectId, long entityId, string path, string type)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/projects/{{projectId}}/domainProjects/{{domainProjectId}}/exclude/entity/{{entityId}}/{{path=path}}/{{type=type}}");

			route.AddRouteValue("projectId", projectId.ToString());
			route.AddRouteValue("domainProjectId", domainProjectId.ToString());
			route.AddRouteValue("entityId", entityId.ToString());
			route.AddRouteValue("path", path);
			route.AddRouteValue("type", type);

			await CreateServiceCall(route).Get<string>();
		}

		/// <summary>
		/// Fetches every include or exclude setting for a project on a host as a list of
		/// FileSyncEntitySetting.
		/// </summary>
		public async Task<List<FileSyncEntitySetting>> FileSyncEntitySettings(string domainKey, string host, long projectId)
        {
            var route = new kpiRoute("");
			route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/projects/{{projectId}}/settings/all");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);
			route.AddRouteValue("projectId", projectId.ToString());

			return await CreateServiceCall(route).Get<List<FileSyncEntitySetting>>();
        }

		/// <summary>
		/// Turns off sync for one project on a host; the string reply is awaited and dropped.
		/// </summary>
		public async Task ProjectDisable(string domainKey, string host, long projectId)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/projects/{{projectId}}/disable");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);
			route.AddRouteValue("projectId", projectId.ToString());

			await CreateServiceCall(route).Get<string>();
		}

		/// <summary>
		/// Tells the service that a project's rescan on this host is done. Unlike most calls here
		/// it uses Post, with no body passed in this code.
		/// </summary>
		public async Task ProjectRescanFinished(string domainKey, string host, long projectId)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/project/{{projectId}}/complete");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);
			route.AddRouteValue("projectId", projectId.ToString());

			await CreateServiceCall(route).Post<string>();
		}

		/// <summary>
		/// The host-level counterpart of ProjectRescanFinished: reports that the whole host's
		/// rescan is done, also by Post.
		/// </summary>
		public async Task HostRescanFinished(string domainKey, string host)
		{
			kpiRoute route = CreateDefaultRoute($"v1/account/filesync/domains/{{domainKey}}/hosts/{{host}}/complete");

			route.AddRouteValue("domainKey", domainKey);
			route.AddRouteValue("host", host);

			await CreateServiceCall(route).Post<string>();
		}

        #endregion
    }
}
