/*
 * Copy operation named Decimal with no extra settings; Copy.Create uses that name to pick this
 * type when loading, and Path and From are inherited.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.app.deployment.migratedata
{
    [Bindable(true)]
    public class CopyDecimal : Copy
    {
        #region Construction/Destruction
        internal class Names
        {
            public const string Decimal = "Decimal";
        }
        public CopyDecimal() :
            base(Names.Decimal)
        {
        }

        public CopyDecimal(PropertyCollection properties) :
            base(properties)
        {
        }
        #endregion
    }
}
