/*
 * Integer error codes for reports, all in the 9000s; the rendering codes follow 9000, and the data
 * and partition codes start new hundreds.
 */
namespace alnevan.galnelio.report
{
    public static class ReportErrorCode
    {
        public const int ReportErrorGeneral             = 9000;
        public const int ReportRenderingError            = 9001;
        public const int ReportRenderingDisplayError    = 9002;
        public const int InvalidData                    = 9100;
        public const int InvalidPartition               = 9200;
    }
}
