/*
 * Item action with no settings of its own, known only by its type name, which
 * ItemActionInfoCollection's factory maps back to this class.
 */
namespace alnevan.galnelio.hub.itemaction 
{
  public class FileMarkupItemActionInfo: ItemActionInfo 
  {
    public FileMarkupItemActionInfo() : base(Names.FileMarkupItemActionInfo)
    {
    }
    
    public FileMarkupItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }
    
    //------------------------------ Names ----------------------------------
    private static class Names 
    {
      public const string FileMarkupItemActionInfo = "FileMarkupItemActionInfo";
    }
  }
}
