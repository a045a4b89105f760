/*
 * Flat record of one partition copy: entity key, project name, numeric source and target, and
 * status.
 */
namespace alnevan.galnelio.kpi.domain.queue;

public class PartitionCopyItem
{
    public string entityKey { get; set; }
    public string projectName { get; set; }
    public long source { get; set; }
    public string status { get; set; }
    public long target { get; set; }
}
