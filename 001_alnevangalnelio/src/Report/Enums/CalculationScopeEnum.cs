/*
 * Where a report calculation goes: nowhere, in the report summary, or in a group footer.
 */
namespace alnevan.galnelio.report.enums
{
    public enum CalculationScopeEnum
    {
        None, 
        ReportSummary,     
        GroupFooter       
    }
}
