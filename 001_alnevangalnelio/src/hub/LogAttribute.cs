/*
 * String constants naming log attributes, so code that reads or writes them shares one spelling;
 * each value equals its constant name.
 */
namespace alnevan.galnelio.hub {
  public static class LogAttribute {
    public const string AppName = "AppName";
    public const string Contents = "Contents";
    public const string DomainContactEntityId = "DomainContactEntityId";
    public const string HasAccessLevelProperties = "HasAccessLevelProperties";
    public const string HasThumbnailLayout = "HasThumbnailLayout";
    public const string HubDefName = "HubDefName";
    public const string ListName = "ListName";
    public const string Type = "Type";
  }
}
