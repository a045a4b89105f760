/*
 * Item action for viewing a file, with one flag that says whether markup is allowed.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction 
{
  public class FileViewItemActionInfo : ItemActionInfo 
  {
    //Methods
    public bool CanMarkup()
    {
      // An unset CanMarkup reads as true, so markup stays allowed unless a caller stores false.
      return Properties.BoolOrDefault(Names.CanMarkup, true).Value;;
    }

    public FileViewItemActionInfo CanMarkup(bool canMarkup)
    {
      // Fluent setter; it returns this so calls can be chained.
      Properties.Bool(Names.CanMarkup, canMarkup);
      return this;
    }

    public FileViewItemActionInfo() : base(Names.FileViewItemActionInfo)
    {
    }

    public FileViewItemActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    //------------------------------ Names ----------------------------------
    private static class Names 
    {
      public const string FileViewItemActionInfo = "FileViewItemActionInfo";
      public const string CanMarkup = "CanMarkup";
    }
  }
}
