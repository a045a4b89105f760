/*
 * Byte-backed item states with explicit values zero to twelve; these are sequential plain values,
 * not flags.
 */
namespace alnevan.galnelio.hub.entity;

public enum EntityAttributeDataItemState : byte
{
    Default = 0,

    Added = 1,

    Existing = 2,

    Removed = 3,

    New = 4,

    Update = 5,

    Unchanged = 6,

    Loaded = 7,

    Unpaired = 8,

    CommitNew = 9,

    SuppressFilter = 10,

    DataExplicitOnly = 11,

    CLEAR = 12
}
