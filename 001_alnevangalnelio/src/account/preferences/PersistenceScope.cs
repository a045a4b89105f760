/*
 * Levels a persisted preference can belong to: host, app or view.
 */
namespace alnevan.galnelio.account.preferences;

public enum PersistenceScope
{
    Host,
    App,
    View
}
