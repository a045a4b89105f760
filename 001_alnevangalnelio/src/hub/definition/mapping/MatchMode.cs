/*
 * Four match modes; None, not Default, is zero and the default.
 */
namespace alnevan.galnelio.hub.definition.mapping;

public enum MatchMode
{
    None,

    Default,

    RemoveUnMatched,

    Merge
}
