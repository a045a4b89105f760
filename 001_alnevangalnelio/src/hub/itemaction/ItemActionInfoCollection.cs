/*
 * Collection of item actions whose factory picks the concrete class from each stored entry's
 * PropertyName. The matched names are the type names the item action classes pass to their base
 * constructor. A new action type must therefore use its name there and also be added to this
 * switch before it can load as itself.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.definition.embeddedworksheet.itemactioninfo;

namespace alnevan.galnelio.hub.itemaction
{
  public class ItemActionInfoCollection : PropertiedCollection<ItemActionInfo>
  {
    /// <summary>
    /// Creates an empty collection named "ItemActionInfos"; the other constructor wraps existing
    /// properties.
    /// </summary>
    public ItemActionInfoCollection() : base(Names.ItemActionInfos, createItemActionInfo)
    {
    }

    public ItemActionInfoCollection(PropertyCollection properties) :
      base(properties, createItemActionInfo)
    {
    }

    private static ItemActionInfo createItemActionInfo(PropertyCollection properties)
    {
      // Example: an entry whose PropertyName is "FileLockItemActionInfo" becomes a
      // FileLockItemActionInfo. "FilesDownload" and "ReferencesDownload" are matched by those
      // short names, not by class names.
      switch (properties.PropertyName)
      {
        case "ItemActionInfo":
          return new ItemActionInfo(properties);
        case "ViewFileItemActionInfo":
          return new ViewFileItemActionInfo(properties);
        case "FormItemActionInfo":
          return new FormItemActionInfo(properties);
        case "FileSendItemActionInfo":
          return new FileSendItemActionInfo(properties);
        case "FileCompareItemActionInfo":
          return new FileCompareItemActionInfo(properties);
        case "FileOpenItemActionInfo":
          return new FileOpenItemActionInfo(properties);
        case "FileViewItemActionInfo":
          return new FileViewItemActionInfo(properties);
        case "FileMarkupItemActionInfo":
          return new FileMarkupItemActionInfo(properties);
        case "FileDownloadItemActionInfo":
          return new FileDownloadItemActionInfo(properties);
        case "FileLockItemActionInfo":
          return new FileLockItemActionInfo(properties);
        case "LegacyViewItemActionInfo":
          return new LegacyViewItemActionInfo(properties);
        case "ItemViewItemActionInfo":
          return new ItemViewItemActionInfo(properties);
        case "ReferencesDownload":
          return new ReferencesDownloadItemActionInfo(properties);
        case "FilesDownload":
          return new FilesDownloadItemActionInfo(properties);
        case "GroupItemActionInfo":
          return new GroupItemActionInfo(properties);
        case "EmbeddedWorksheetChangeTemplateItemActionInfo":
          return new EmbeddedWorksheetChangeTemplateItemActionInfo(properties);
        case "EmbeddedWorksheetResetTemplateItemActionInfo":
          return new EmbeddedWorksheetResetTemplateItemActionInfo(properties);
        case "EmbeddedWorksheetDownloadItemActionInfo":
          return new EmbeddedWorksheetDownloadItemActionInfo(properties);
        case "EmbeddedWorksheetSyncItemActionInfo":
          return new EmbeddedWorksheetSyncItemActionInfo(properties);
        case "ExportItemActionInfo":
          return new ExportItemActionInfo(properties);
        case "GenerateQrCodeItemActionInfo":
          return new GenerateQrCodeItemActionInfo(properties);
        case "PrintQRCodeToPDFItemActionInfo":
          return new PrintQRCodeToPDFItemActionInfo(properties);
        // Any unlisted name yields null; the base collection decides what happens to such an
        // entry.
        default:
          return null;
      }


    }

    private static class Names
    {
      public const string ItemActionInfos = "ItemActionInfos";
    }
  }
}
