/*
 * Two removal sources; Parent is zero and the default.
 */
namespace alnevan.galnelio.hub.entity;

public enum RemoveEntitySource
{
    Parent,

    Current
}
