/*
 * Item action wrapping one FilesDownloadItemAction, kept both as a cached object and as a property
 * sub-collection under "FilesDownload". The same string is this action's type name and the key of
 * its nested block, and ItemActionInfoCollection maps "FilesDownload" back to this class.
 */
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.itemaction
{
  public class FilesDownloadItemActionInfo : ItemActionInfo
  {
    private FilesDownloadItemAction _filesDownloadItem;

    public FilesDownloadItemAction FilesDownloadItem()
    {
      return _filesDownloadItem;
    }

    public FilesDownloadItemActionInfo FilesDownloadItem(FilesDownloadItemAction filesDownloadItem)
    {
      Properties.Properties(Names.FilesDownload, filesDownloadItem?.Properties);

      _filesDownloadItem = filesDownloadItem;
      return this;
    }

    public FilesDownloadItemActionInfo() : base(Names.FilesDownload)
    {
    }

    public FilesDownloadItemActionInfo(PropertyCollection properties) : base(properties)
    {
    }

    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();
      var filesDownloadProperties = Properties.Properties(Names.FilesDownload);
      if (filesDownloadProperties != null)
      {
        // Rebuilds the cache from the stored block, so FilesDownloadItem returns it once
        // properties are set.
        _filesDownloadItem = new FilesDownloadItemAction(filesDownloadProperties);
      }
    }

    public static class Names
    {
      public const string FilesDownload = "FilesDownload";
    }
  }
}
