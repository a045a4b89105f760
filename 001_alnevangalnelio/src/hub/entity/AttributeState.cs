/*
 * Unchanged is zero; every other named value is a single bit from 0x01 to 0x10.
 */
namespace alnevan.galnelio.hub.entity;

public enum AttributeState : byte
{
    Unchanged = 0x00,

    Modified = 0x01,

    Defaulted = 0x02,

    Current = 0x04,

    Added = 0x08,

    Copy = 0x10
}
