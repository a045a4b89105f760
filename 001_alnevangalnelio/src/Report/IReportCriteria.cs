/*
 * Contract for the criteria a report run receives: the report name, keys and entity id, the
 * partition selection, date and time formats, XML fragments for extra where and sort clauses, and
 * two lists of parameters.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace alnevan.galnelio.report
{
    public interface IReportCriteria
    {
        XElement AdditionalSort { get; set; }
        XElement AdditionalWhere { get; set; }
        string DataSourceReportFileName { get; set; }
        string DateFormatLong { get; set; }
        string DateFormatShort { get; set; }
        List<ReportParameter> InteractiveParameters { get; set; }
        long PartitionId { get; set; }
        List<long> PartitionIds { get; set; }
        long ReportEntityId { get; set; }
        string ReportName { get; set; }
        List<ReportParameter> ReportParameters { get; set; }
        string ReportReferenceKey { get; set; }
        string TimeFormatLong { get; set; }
        string TimeFormatShort { get; set; }

        /// <summary>
        /// The include and exclude lists each come in a plain variant and a child variant, and all
        /// four are separate from PartitionIds.
        /// </summary>
        List<long> IncludePartitionIds { get; set; }
        List<long> IncludeChildPartitionIds { get; set; }
        List<long> ExcludePartitionIds { get; set; }
        List<long> ExcludeChildPartitionIds { get; set; }

        void AddParameter(string name, object value);
    }
}
