/*
 * Typed collection of StartupApp entries over a property collection; the create factory wraps each
 * nested property collection in a StartupApp, and new collections pass the name StartupApps.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.account.preferences
{
    public class StartupAppCollection : PropertiedCollection<StartupApp>
    {
        // Constructors

        public StartupAppCollection() : base("StartupApps", create)
        {
        }

        public StartupAppCollection(PropertyCollection properties) : base(properties, create)
        {
        }


        // Utilities

        private static StartupApp create(PropertyCollection properties)
        {
            return new StartupApp(properties);
        }
    }
}
