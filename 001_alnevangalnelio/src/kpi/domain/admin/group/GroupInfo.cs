/*
 * Plain record of a group's id, label, app and name, with a partition id and path for the group
 * and for membership, plus an override flag.
 */
namespace alnevan.galnelio.kpi.domain.admin.group;

public class GroupInfo
{
    public long groupId { get; set; }
    public string label { get; set; }
    public string appName { get; set; }
    public string groupName { get; set; }
    public long groupPartitionId { get; set; }
    public string groupPartitionPath { get; set; }
    public long membershipPartitionId { get; set; }
    public string membershipPartitionPath { get; set; }
    public bool membershipOverride { get; set; }
}
