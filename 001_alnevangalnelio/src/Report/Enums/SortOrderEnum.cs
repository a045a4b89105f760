/*
 * Sort direction; Ascending is zero, so it is the default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum SortOrderEnum
    {
        Ascending,
        Descending
    }
}
