/*
 * Design management commands; an unset value means ApplyFileNameNomenclature.
 */
namespace alnevan.galnelio.hub.definition.directive {
  public enum DesignManagementCommand {
    ApplyFileNameNomenclature,
    ApplyAttributeMapping,
    DiscontinueRevision,
    ReactivateRevision,
    CopyMarkupsCommentsForward
  }
}
