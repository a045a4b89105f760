/*
 * Adds nothing to Copy except its Date name, which Copy.Create matches to rebuild a stored
 * instance as this type.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyDate : Copy
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string Date = "Date";
        }
        public CopyDate() :
            base(Names.Date)
        {
        }

        public CopyDate(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
    }
}
