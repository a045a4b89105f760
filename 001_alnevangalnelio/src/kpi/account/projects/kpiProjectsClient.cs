/*
 * Groups project endpoints; Favorites builds a new favorites client on each call, passing this
 * client as its parent.
 */
using alnevan.galnelio.kpi.account.projects.favorites;

namespace alnevan.galnelio.kpi.account.projects
{
    public class kpiProjectsClient : kpiClient
    {
        public kpiProjectsClient(kpiClient parent) : base(parent)
        { 
        }

        public kpiFavoritesClient Favorites()
        {
            return new kpiFavoritesClient(this);
        }
    }
}
