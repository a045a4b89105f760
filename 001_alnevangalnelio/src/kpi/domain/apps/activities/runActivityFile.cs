/*
 * Carries the reply of kpiActivityClient.AddFile: the stored file name and the batch id it was
 * placed in.
 */
namespace alnevan.galnelio.kpi.domain.apps.activities
{
    public class runActivityFile
    {
        public string? fileName { get; set; }

        public string? batchId { get; set; }
    }
}
