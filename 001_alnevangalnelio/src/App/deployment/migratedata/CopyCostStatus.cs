/*
 * Copy operation with no settings of its own; its CostStatus name is the key Copy.Create matches
 * to rebuild it, and Path and From come from Copy.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyCostStatus : Copy
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string CostStatus = "CostStatus";
        }
        public CopyCostStatus() :
            base(Names.CostStatus)
        {
        }

        public CopyCostStatus(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
    }
}
