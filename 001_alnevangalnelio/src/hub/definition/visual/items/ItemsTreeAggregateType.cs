/*
 * Byte-backed aggregate choice; None is zero and Sum is one.
 */
namespace alnevan.galnelio.hub.definition.visual.items;

public enum ItemsTreeAggregateType : byte
{
    None = 0,

    Sum = 1
}
