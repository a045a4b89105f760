/*
 * Report kinds; Unknown is 0, which is the value an unset field holds.
 */
namespace alnevan.galnelio.reporting
{
    public enum ReportClassType
    {
        Unknown = 0,
        Legacy = 1,
        DataSource =2
    }
}
