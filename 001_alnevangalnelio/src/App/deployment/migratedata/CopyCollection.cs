/*
 * Holds copy operations under the Copy name, using Copy.Create so each stored item is rebuilt as
 * the subclass that matches its property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.deployment.migratedata
{
    public class CopyCollection: PropertiedCollection<Copy>
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string Copy = "Copy";
        }

        public CopyCollection():
            base(Names.Copy, Copy.Create)
        {
        }
        public CopyCollection(PropertyCollection properties):
            base(properties, Copy.Create)
        {
        }
        #endregion
    }
}
