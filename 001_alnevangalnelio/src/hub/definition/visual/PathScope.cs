/*
 * Two path scopes; Default is zero, View is one.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum PathScope
{
    Default,

    View
}
