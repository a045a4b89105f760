 
/*
 * Carries the file name, batch identifier and byte size of one report batch.
 */
namespace alnevan.galnelio.kpi.domain.internals
{
    public class BatchForReport
    {
        public string FileName { get; set; }
        public string BatchId { get; set; }
        public long SizeInBytes { get; set; }
    }
}
