/*
 * Ties an app to a group with its label, name, partition, scope, roles and sharing-filter
 * settings; GroupController sends lists of these in SaveGroupApps through GroupAppLoader. The copy
 * constructor rebuilds Roles from new AppRole copies. It gives SharingFilters a new collection
 * over a clone of the source's properties.
 */
using System.Collections.Generic;
using alnevan.galnelio.app;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.group
{
    [Loader(typeof(loader.GroupAppLoader))]
    public class GroupApp
    {
        /// <summary>
        /// Roles starts empty so callers can add to it at once. SharingFilters stays null until it
        /// is set.
        /// </summary>
        public GroupApp()
        {
            Roles = new List<AppRole>();
        }

        public GroupApp(GroupApp groupApp)
        {
            GroupId = groupApp.GroupId;
            IsInherited = groupApp.IsInherited;
            Label = groupApp.Label;
            Name = groupApp.Name;
            PartitionId = groupApp.PartitionId;
            Ref = groupApp.Ref;
            AppScope = groupApp.AppScope;
            Roles = new List<AppRole>();
            if (groupApp.Roles != null)
            {
                foreach (AppRole appRole in groupApp.Roles)
                {
                    Roles.Add(new AppRole(appRole));
                }
            }

            ShareFilterEnabled = groupApp.ShareFilterEnabled;
            ShareFilterName = groupApp.ShareFilterName;

            // A null source leaves SharingFilters null on the copy rather than creating an empty
            // collection.
            if (groupApp.SharingFilters != null)
            {
                SharingFilters = new SharingFilterCollection(groupApp.SharingFilters.Properties.Clone());
            }
        }

        public long GroupId { get; set; }

        public bool IsInherited { get; set; }

        public string Label { get; set; }

        public string Name { get; set; }

        public long PartitionId { get; set; }

        public string Ref { get; set; }

        public List<AppRole> Roles { get; set; }

        public AppScope AppScope { get; set; }

        public string ShareFilterName { get; set; }

        public bool ShareFilterEnabled { get; set; }

        public SharingFilterCollection SharingFilters { get; set; }
    }
}
