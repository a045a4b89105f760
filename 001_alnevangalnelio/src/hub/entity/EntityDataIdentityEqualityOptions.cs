/*
 * Three equality options; Default is zero, then Exact and IgnoreInstance.
 */
namespace alnevan.galnelio.hub.entity;

public enum EntityDataIdentityEqualityOptions
{
    Default,

    Exact,

    IgnoreInstance
}
