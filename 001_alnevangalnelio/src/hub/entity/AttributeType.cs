/*
 * Byte-backed types numbered from one, so zero matches no member.
 */
namespace alnevan.galnelio.hub.entity;

public enum AttributeType : byte
{
    Boolean = 1,

    DateTime = 2,

    Decimal = 3,

    Entity = 4,

    Guid = 5,

    Integer = 6,

    String = 7,

    Date = 8,

    Time = 9
}
