/*
 * Byte-backed aggregate kinds, numbered from None (0) to Count (5).
 */
namespace alnevan.galnelio.entity.aggregate
{
    public enum AggregateType : byte
    {
        None,
        Average,
        Min,
        Max,
        Sum,
        Count
    }
}
