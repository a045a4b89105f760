/*
 * Item action for sending a file, storing one FileSendAction enum value under the "Action" key.
 */
using alnevan.galnelio.hub.definition;

namespace alnevan.galnelio.hub.itemaction 
{
  public class FileSendItemActionInfo : ItemActionInfo 
  {
    //Methods
    public FileSendAction Action()
    {
      return Properties.Enum<FileSendAction>(Names.Action);
    }

    public FileSendItemActionInfo Action(FileSendAction action)
    {
      Properties.Enum<FileSendAction>(Names.Action, action);
      return this;
    }

    /// <summary>
    /// ItemActionInfoCollection's factory switches on the type name passed here to rebuild a
    /// FileSendItemActionInfo.
    /// </summary>
    public FileSendItemActionInfo() : base(Names.FileSendItemActionInfo)
    {
    }

    public FileSendItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string Action = "Action";
      public const string FileSendItemActionInfo = "FileSendItemActionInfo";
    }
  }
}
