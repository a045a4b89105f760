/*
 * Item action with no settings of its own. A new one passes GenerateQrCode to the ItemAction base,
 * and the other constructor wraps existing properties.
 */
using alnevan.galnelio.utility;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
    [Bindable(true)]
    public class GenerateQrCodeItemAction : ItemAction
    {
        #region constructors

        public GenerateQrCodeItemAction() : base(Names.GenerateQrCode)
        {

        }

        public GenerateQrCodeItemAction(property.PropertyCollection properties) : base(properties)
        {

        }
        #endregion
        
        #region internals

        public static class Names
        {
            public const string GenerateQrCode = "GenerateQrCode";
        }
        #endregion
    }
}
