/*
 * Plain pair of error code and message held by kpiException.Info.
 */
namespace alnevan.galnelio.kpi
{
    public class kpiExceptionInfo
    {
        public string errorCode { get; set; }
        public string message { get; set; }
    }
}
