/*
 * Two status kinds; Sync is zero, Admin is one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum StatusType
{
    Sync,

    Admin
}
