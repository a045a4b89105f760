/*
 * Byte-backed direction: Default is 0 and Up is 1.
 */
namespace alnevan.galnelio.entity.aggregate
{
    public enum AggregateDirection : byte
    {
        Default,
        Up
    }
}
