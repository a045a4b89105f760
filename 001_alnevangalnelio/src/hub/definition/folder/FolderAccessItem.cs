/*
 * Wraps one access entry, made of an ItemId number and a ShortLabel string, as keyed values in the
 * inherited Properties collection; each setter returns the instance for chaining.
 */
using System.Text.Json.Serialization;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.folder
{
  public class FolderAccessItem : Propertied
  {
    public long ItemId()
    {
      return Properties.Long("ItemId");
    }
    public FolderAccessItem ItemId(long itemId)
    {
      Properties.Long("ItemId", itemId);
      return this;
    }

    public string? ShortLabel()
    {
      return Properties.String("ShortLabel");
    }
    public FolderAccessItem ShortLabel(string? shortLabel)
    {
      Properties.String("ShortLabel", shortLabel);
      return this;
    }

    /// <summary>
    /// FolderAccessItemCollection calls this constructor to wrap each stored entry's collection.
    /// </summary>
    public FolderAccessItem(PropertyCollection properties) : base(properties)
    {
    }

    public FolderAccessItem() : base("FolderAccessItem")
    {
    }
  }
}
