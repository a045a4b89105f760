/*
 * Presents stored access entries as a typed collection of FolderAccessItem by giving the base
 * collection a factory that builds each element from its PropertyCollection.
 */
using System.Text.Json.Serialization;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.folder
{
#nullable enable

  public class FolderAccessItemCollection : PropertiedCollection<FolderAccessItem>
  {
    private class Names
    {
      public const string AccessItems = "AccessItems";
    }

    public FolderAccessItemCollection() : base(Names.AccessItems, createFolderAccessItem)
    {
    }

    public FolderAccessItemCollection(PropertyCollection properties) : base(properties, createFolderAccessItem)
    {
    }

    /// <summary>
    /// Passed to both base constructors, so every element comes back as a FolderAccessItem.
    /// </summary>
    private static FolderAccessItem createFolderAccessItem(PropertyCollection properties)
    {
      return new FolderAccessItem(properties);
    }
  }
}
