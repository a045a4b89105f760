/*
 * Copy or move modes for files; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition.file {
  public enum CopyMoveMode {
    Default,
    ValidationOnly,
    SkipExisting,
    VersionExisting,
    Replace,
    NewCopy
  }
}
