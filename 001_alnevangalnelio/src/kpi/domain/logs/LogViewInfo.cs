 
/*
 * Names a log view by label and name, with an optional entity and partition.
 */
namespace alnevan.galnelio.kpi.domain.logs
{
    public class LogViewInfo
    {
        public long? entityId { get; set; }
        public long? partitionId { get; set; }
        public string label { get; set; }
        public string name { get; set; }
    }
}
