/*
 * Item action for a file lock, storing one FileLockAction enum value under the "Action" key
 * through the property collection's enum helpers.
 */
using alnevan.galnelio.hub.definition;

namespace alnevan.galnelio.hub.itemaction
{
  public class FileLockItemActionInfo : ItemActionInfo
  {
    //Methods
    public FileLockAction Action()
    {
      // Reads the enum back from the same key the setter writes; what a missing key yields depends
      // on Properties.Enum.
      return Properties.Enum<FileLockAction>(Names.Action);
    }

    public FileLockItemActionInfo Action(FileLockAction action)
    {
      Properties.Enum<FileLockAction>(Names.Action, action);
      return this;
    }

    public FileLockItemActionInfo() : base(Names.FileLockItemActionInfo)
    {
    }

    public FileLockItemActionInfo(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string FileLockItemActionInfo = "FileLockItemActionInfo";
      public const string Action = "Action";
    }
  }
}
