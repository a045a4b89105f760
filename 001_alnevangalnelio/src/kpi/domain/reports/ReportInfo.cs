/*
 * Flat, string-typed summary of a report instance. The parameterless constructor leaves every
 * property at its default. The ReportInstance constructor copies each field, turning typed values
 * into strings with ToString.
 */
using System;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.reporting;

namespace alnevan.galnelio.kpi.domain.reports;

public class ReportInfo
{ 
    public long Id { get; set; }
    public long PartitionId { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string Author { get; set; }
    public string Availability { get; set; }
    public string AppName { get; set; }
    public string HubDef { get; set; }
    public bool CanUserEdit { get; set; }
    public bool CanUserDelete { get; set; }
    public long SubscriptionCount { get; set; }
    /// <summary>
    /// Nullable values, copied as given from the report instance.
    /// </summary>
    public DateTime? CreatedDateTime { get; set; }
    public DateTime? LastModifiedDateTime { get; set; }
    public string ClassType { get; set; }
    public string Editor { get; set; }
    public bool IsPreRelease { get; set;  }
    
    public ReportInfo()
    {
        
    }

    public ReportInfo(ReportInstance reportInstance)
    {
        Id = reportInstance.Id();
        PartitionId = reportInstance.PartitionId();
        HubDef = reportInstance.HubDef();
        AppName = reportInstance.AppName();
        Name = reportInstance.Name();
        // Type, Availability and ClassType hold the string forms of the instance values, so any
        // check against them compares strings.
        Type = reportInstance.Type().ToString();
        Title = reportInstance.Title();
        Description = reportInstance.Description();
        Author = reportInstance.Author();
        Availability = reportInstance.Availability().ToString();
        HubDef = reportInstance.HubDef();
        CanUserEdit = reportInstance.UserCanEdit();
        CanUserDelete = reportInstance.UserCanDelete();
        SubscriptionCount = reportInstance.SubscriptionCount();
        CreatedDateTime = reportInstance.CreatedDateTime();
        LastModifiedDateTime = reportInstance.LastModifiedDateTime();
        ClassType = reportInstance.ClassType().ToString();
        IsPreRelease = reportInstance.IsPreRelease();
        // Editor comes from the legacy report's own setting when the definition is a LegacyReport;
        // any other definition type falls back to the string form of ReportEditor.Default.
        if (reportInstance.ReportDefinition() is LegacyReport reportDefinition)
        {
            Editor = reportDefinition.Report().Editor.ToString();
        }
        else
        {
            Editor = ReportEditor.Default.ToString();
        }
    }
}
