/*
 * Three persistence kinds; Add is zero, Update one, Remove two.
 */
namespace alnevan.galnelio.hub.entity;

public enum PersistenceType
{
    Add,

    Update,

    Remove
}
