/*
 * Copy operation named Entity that adds no properties beyond the Path and From of Copy;
 * Copy.Create matches the name to rebuild it.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyEntity : Copy
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string Entity = "Entity";
        }
        public CopyEntity() :
            base(Names.Entity)
        {
        }

        public CopyEntity(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
    }
}
