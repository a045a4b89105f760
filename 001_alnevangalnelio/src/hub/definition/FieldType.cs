/*
 * Field display kinds; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition {
  public enum FieldType {
    Default,
    DocumentLink,
    FileSize,
    Icon,
    CommunitySyncStatus,
    CommunityAdminStatus,
    FlatFolder,
    AccessLevel,
  }
}
