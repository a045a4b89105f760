/*
 * Gives access to an app's activities; Activity(name) returns a new client for one named activity,
 * with this client as its parent.
 */
namespace alnevan.galnelio.kpi.domain.apps.activities
{
    public class kpiActivitiesClient : kpiClient
    {
        public kpiActivitiesClient(kpiAppClient app) : base(app)
        {
        }

        public kpiActivityClient Activity(string name)
        {
            return new kpiActivityClient(this, name);
        }
    }
}
