/*
 * Holds a list of entity sets tagged with an app version; the copy constructor takes the version
 * and builds a new EntitySet from each source set, passing copyKeys through.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.app
{
    public class AppEntitySets : List<EntitySet>
    {
        public long AppVersion { get; set; }

        public AppEntitySets() { }

        public AppEntitySets(AppEntitySets appEntitySets, bool copyKeys)
        {
            this.AppVersion = appEntitySets.AppVersion;
            foreach (var entitySet in appEntitySets)
            {
                this.Add(new EntitySet(entitySet, copyKeys));
            }
        }
    }
}
