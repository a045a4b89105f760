/*
 * Five name filter kinds numbered zero to four; Contains is the default.
 */
namespace alnevan.galnelio.hub.definition.process;

public enum NameFilterType
{
    Contains,

    DoesNotContain,

    EqualTo,

    BeginWith,

    EndWith
}
