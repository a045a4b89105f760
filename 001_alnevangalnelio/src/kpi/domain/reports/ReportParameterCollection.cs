/*
 * Wraps a list of ReportParameter values; the constructor sets it to an empty list, so it starts
 * non-null.
 */
using System.Collections.Generic;
using alnevan.galnelio.report;

namespace alnevan.galnelio.kpi.domain.reports;

public class ReportParameterCollection
{
    public List<ReportParameter> ReportParameters { get; set; }
    public ReportParameterCollection()
    {
        ReportParameters = new List<ReportParameter>();
    }
}
