/*
 * Item action with no settings of its own. Its type name, kept in the public Names class, is the
 * one ItemActionInfoCollection's factory maps back to this class.
 */
namespace alnevan.galnelio.hub.itemaction
{
  public class FileCompareItemActionInfo: ItemActionInfo
  {
    public FileCompareItemActionInfo() : base(Names.FileCompareItemActionInfo)
    {
    }

    public FileCompareItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }

    public static class Names
    {
      public const string FileCompareItemActionInfo = "FileCompareItemActionInfo";
    }
  }
}
