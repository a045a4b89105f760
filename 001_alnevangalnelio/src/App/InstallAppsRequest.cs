/*
 * Carries apps, a partition id and a flag to skip version checks. A new request has an empty app
 * list, PartitionId 0 and the flag false.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class InstallAppsRequest
    {
        public List<App> Apps
        {
            get;
            set;
        }

        public long PartitionId
        {
            get;
            set;
        }
        public bool SkipVersionChecks
        {
            get;
            set;
        }

        public InstallAppsRequest()
        {
            this.Apps = new List<App>();
        }
    }
}
