/*
 * Item action for a file download, holding a lock flag and an optional nested include block. The
 * include is kept twice: as a cached FileDownloadInclude object and as its property sub-collection
 * under "Include". onPropertiesSet turns that sub-collection back into the cached object.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.logaction;

namespace alnevan.galnelio.hub.itemaction 
{
  public class FileDownloadItemActionInfo : ItemActionInfo
  {
    /// <summary>
    /// Cached wrapper over the Include sub-collection; it stays null until an include is set or
    /// loaded.
    /// </summary>
    private FileDownloadInclude _include;

    //Methods
    public bool Lock()
    {
      // A missing Lock key reads as false.
      return Properties.BoolOrDefault(Names.Lock, false).Value;
    }

    public FileDownloadItemActionInfo Lock(bool fileLock)
    {
      Properties.Bool(Names.Lock, fileLock);
      return this;
    }

    public FileDownloadInclude Include()
    {
      return _include;
    }

    public FileDownloadItemActionInfo Include(FileDownloadInclude include)
    {
      _include = include;
      // Stores the include's own collection, or null when include is null, so the stored
      // properties follow the cached object.
      Properties.Properties(Names.Include, include?.Properties);
      return this;
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      var include = Properties.Properties(Names.Include);
      if (include != null)
      {
        _include = new FileDownloadInclude(include);
      }
    }

    public FileDownloadItemActionInfo() : base(Names.FileDownloadItemActionInfo)
    {
    }

    public FileDownloadItemActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    private static class Names
    {
      public const string FileDownloadItemActionInfo = "FileDownloadItemActionInfo";
      public const string Lock = "Lock";
      public const string Include = "Include";
    }
  }
}
