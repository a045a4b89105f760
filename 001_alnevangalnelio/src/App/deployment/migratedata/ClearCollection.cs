/*
 * Collects Clear items under a name chosen by the caller, with Clear.Create as the factory that
 * rebuilds each stored item.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.deployment.migratedata
{
    public class ClearCollection : PropertiedCollection<Clear>
    {
        #region Construction/Destruction
        public ClearCollection(string name) :
            base(name, alnevan.galnelio.app.deployment.migratedata.Clear.Create)
        {
        }
        public ClearCollection(PropertyCollection properties):
            base(properties, alnevan.galnelio.app.deployment.migratedata.Clear.Create)
        {
        }
        #endregion
    }
}
