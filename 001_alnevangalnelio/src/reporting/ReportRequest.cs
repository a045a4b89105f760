/*
 * Request model that names a report by domain key, app, partition and report name, with optional
 * hub definition, filter and parameter text, entity id, title and a log event. DataAnnotations
 * [Required] marks the fields validation must find.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.staticapplication.log;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace alnevan.galnelio.reporting
{
    public class ReportRequest
    {
        [Required]
        public string DomainKey { get; set; }

        [Required]
        public string AppName { get; set; }

        public string HubDef { get; set; }

        [Required]
        public long PartitionId { get; set; }

        [Required]
        public string ReportName { get; set; }

        public string ReportFilter { get; set; }

        public string ReportParameters { get; set; }

        public long EntityId { get; set; }

        public string ReportTitle { get; set; }

        public LogDataRequestEvent LogDataRequestEvent { get; set; }
    }
}
