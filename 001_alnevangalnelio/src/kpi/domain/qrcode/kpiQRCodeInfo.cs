/*
 * Plain settable record for a target record's id, domain key, partition id and label, plus its own
 * label, target type, lineage flag and id.
 */
namespace alnevan.galnelio.kpi.domain.qrcode;

public class kpiQRCodeInfo
{
    public long TargetRecord { get; set; }
    public string TargetRecordDomainKey { get; set; }
    public long TargetRecordPartitionId { get; set; }
    public string TargetRecordLabel { get; set; }
    public string Label { get; set; }
    public string TargetType { get; set; }
    public bool TargetScopeLineage { get; set; }
    public long Id { get; set; }
}
