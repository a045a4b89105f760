/*
 * Two ways to remove entities: deactivate them or purge them.
 */
namespace alnevan.galnelio.app.deployment;

public enum RemoveEntitiesMode
{
    Deactivate,
    Purge
}
