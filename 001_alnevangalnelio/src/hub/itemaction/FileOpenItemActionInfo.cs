/*
 * Item action for opening a file, with one flag that says whether markup is allowed.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction 
{
  public class FileOpenItemActionInfo : ItemActionInfo 
  {
    //Methods
    public bool CanMarkup()
    {
      // An unset CanMarkup reads as true, so markup stays allowed unless a caller stores false.
      return Properties.BoolOrDefault(Names.CanMarkup, true).Value;
    }

    public FileOpenItemActionInfo CanMarkup(bool canMarkup)
    {
      // Fluent setter; it returns this so calls can be chained.
      Properties.Bool(Names.CanMarkup, canMarkup);
      return this;
    }

    public FileOpenItemActionInfo() : base(Names.FileOpenItemActionInfo)
    {
    }

    public FileOpenItemActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    //------------------------------ Names ----------------------------------
    private static class Names 
    {
      public const string FileOpenItemActionInfo = "FileOpenItemActionInfo";
      public const string CanMarkup = "CanMarkup";
    }
  }
}
