/*
 * Item action with no settings of its own. Its public Names class exposes the type name that
 * ItemActionInfoCollection's factory maps to this class.
 */
namespace alnevan.galnelio.hub.itemaction
{
  public class GenerateQrCodeItemActionInfo: ItemActionInfo
  {
    public GenerateQrCodeItemActionInfo() : base(Names.GenerateQrCodeItemActionInfo)
    {
    }

    public GenerateQrCodeItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }

    //------------------------------ Names ----------------------------------
    public static class Names 
    {
      public const string GenerateQrCodeItemActionInfo = "GenerateQrCodeItemActionInfo";
    }
  }
}
