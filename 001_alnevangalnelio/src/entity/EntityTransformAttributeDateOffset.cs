
/*
 * Units for shifting a date, with None for no shift, and sources for the starting date.
 */
namespace alnevan.galnelio.entity
{
    public enum EntityTransformAttributeDateOffsetEnum
    {
        Day,
        Week,
        Month,
        Year,
        None
    }

    public enum EntityTransformAttributeDateSourceType
    {
        Default,
        Current,
        Value
    }
}
