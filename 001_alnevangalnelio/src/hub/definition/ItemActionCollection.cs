/*
 * Typed collection of item actions that picks the concrete action class from each stored subtree's
 * property name.
 */
using alnevan.galnelio.hub.definition.embeddedworksheet.itemaction;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
  /// <summary>
  /// This class wraps up a list of item actions that are applicable for all
  /// item list actions in a workflow step
  /// </summary>
  public class ItemActionCollection : PropertiedCollection<ItemAction>
  {
    /// <summary>
    /// A new collection is stored under the name "ItemActions".
    /// </summary>
    public ItemActionCollection() : base( Names.ItemActions, createItemAction ) { }
    public ItemActionCollection( PropertyCollection properties ) : base( properties, createItemAction ) { }

    /// <summary>
    /// Factory used by the base collection. It matches the subtree's property name against a fixed
    /// set of names; for example a subtree named "FileView" becomes a FileViewItemAction and one
    /// named "Item" becomes an ItemViewItemAction. A name outside this set gives null, so a new
    /// action type needs a case here before it can be loaded. Each case must use the same name the
    /// action's own constructor passes to its base, or saved actions will not load as their own
    /// type.
    /// </summary>
    private static ItemAction createItemAction(PropertyCollection properties) {
      switch (properties.PropertyName) {
        case "Export":
          return new ExportItemAction( properties );
        case "Form":
          return new FormItemAction( properties );
        case "FileSend":
          return new FileSendItemAction( properties );
        case "FileCompare":
          return new FileCompareItemAction( properties );
        case "FileView":
          return new FileViewItemAction( properties );
        case "FileOpen":
          return new FileOpenItemAction( properties );
        case "FileDownload":
          return new FileDownloadItemAction( properties );
        case "FileMarkup":
          return new FileMarkupItemAction( properties );
        case "FileLock":
          return new FileLockItemAction( properties );
        case "GenerateQrCode":
          return new GenerateQrCodeItemAction( properties );
        case "PrintQRCodeToPDF":
          return new PrintQRCodeToPDFItemAction( properties );
        case "ViewFile":
          return new ViewFileItemAction( properties );
        case "LegacyView":
          return new LegacyViewItemAction( properties );
        case "Item":
          return new ItemViewItemAction( properties );
        case "ReferencesDownload":
          return new ReferencesDownloadItemAction( properties );
        case "FilesDownload":
          return new FilesDownloadItemAction( properties );
        case "Group":
          return new GroupItemAction( properties );
        case "EmbeddedWorksheetChangeTemplate":
          return new EmbeddedWorksheetChangeTemplate( properties );
        case "EmbeddedWorksheetResetTemplate":
          return new EmbeddedWorksheetResetTemplate( properties );
        case "EmbeddedWorksheetDownload":
          return new EmbeddedWorksheetDownload( properties );
        case "EmbeddedWorksheetSync":
          return new EmbeddedWorksheetSync( properties );
        default:
          return null;
      }
    }

    private static class Names
    {
      public const string ItemActions = "ItemActions";
    }
  }
}
