/*
 * Six item types; Any is explicitly zero and the rest follow one to five.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum WorkBreakdownItemType
{
    Any = 0,

    Activity,

    Summary,

    Contract,

    Account,

    Task
}
