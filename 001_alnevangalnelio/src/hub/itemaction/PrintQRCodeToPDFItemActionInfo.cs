/*
 * Item action with no settings of its own. It only names its property collection
 * "PrintQRCodeToPDFItemActionInfo", the constant's own name, and inherits everything else.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
   public class PrintQRCodeToPDFItemActionInfo : ItemActionInfo
   {

      public PrintQRCodeToPDFItemActionInfo() : base(Names.PrintQRCodeToPDFItemActionInfo)
      {
      }

      public PrintQRCodeToPDFItemActionInfo(PropertyCollection properties) : base(properties)
      {
      }

      public static class Names
      {
         public const string PrintQRCodeToPDFItemActionInfo = nameof(PrintQRCodeToPDFItemActionInfo);
      }
   }
}
