/*
 * The length of a financial period, from a year down to a week.
 */
namespace alnevan.galnelio.programmanagement
{
    public enum FinancialPeriodType
    {
        Year,
        Quarter,
        Month,
        Week
    }
}
