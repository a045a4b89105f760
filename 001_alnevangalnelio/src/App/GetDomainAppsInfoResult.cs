/*
 * Returns apps and app groups as two lists, both created empty by the constructor, so an empty
 * result has no null lists.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class GetDomainAppsInfoResult
    {
        public List<AppInfo> Apps
        {
            get;

            set;
        }

        public List<AppGroupInfo> AppGroups
        {
            get;
            set;
        }

        public GetDomainAppsInfoResult()
        {
            this.Apps = new List<AppInfo>();
            this.AppGroups = new List<AppGroupInfo>();
        }
    }
}
