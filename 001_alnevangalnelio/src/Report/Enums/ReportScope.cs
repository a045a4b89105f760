/*
 * How far a report reaches: domain and partition together, or the partition only.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportScope
    {
        DomainAndPartititon,
        PartitionOnly
    }
}
