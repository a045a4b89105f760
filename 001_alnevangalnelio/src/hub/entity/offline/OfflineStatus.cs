/*
 * Two offline states; Default is zero, Deleted is one.
 */
namespace alnevan.galnelio.hub.entity.offline;

public enum OfflineStatus
{
    Default,

    Deleted
}
