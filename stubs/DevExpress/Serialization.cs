// Stand-in for DevExpress.XtraReports.Serialization: only the member kBuilder reads. An entry of a report's
// ObjectStorage names the type of the object it keeps.
namespace DevExpress.XtraReports.Serialization
{
    public class ObjectStorageInfo
    {
        public string Type { get; set; }
    }
}
