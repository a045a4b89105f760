/*
 * Full entity definition names for schedules and for each kind of scheduled item, each written as
 * a module name, a dot, then an entity name. Most are in the alnevan_Scheduling module, but
 * AutomationJob, ProcessPendingSignatures, ExtractReport and Recertification are in other modules,
 * so code that splits or builds these names cannot assume a single module.
 */
namespace alnevan.galnelio.scheduling
{
    public static class SchedulingEntityDefName
    {
        public const string Schedule = "alnevan_Scheduling.alnevan_Schedule";
        public const string ScheduledItem = "alnevan_Scheduling.alnevan_ScheduledItem";
        /// <summary>
        /// The entity part is alnevan_AutomationJob, with no ScheduledItem suffix, even though the
        /// member name has one.
        /// </summary>
        public const string AutomationJobScheduledItem = "alnevan_Automation.alnevan_AutomationJob";
        public const string CheckInboundEmailScheduledItem = "alnevan_Scheduling.alnevan_CheckInboundEmailScheduledItem";
        public const string ProcessPendingInvoicesScheduledItem = "alnevan_Scheduling.alnevan_ProcessPendingInvoicesScheduledItem";
        /// <summary>
        /// This one is in the alnevan_SecureSignature module rather than alnevan_Scheduling.
        /// </summary>
        public const string ProcessPendingSignaturesScheduledItem = "alnevan_SecureSignature.alnevan_ProcessPendingSignaturesScheduledItem";
        public const string WeatherConditionIntakeScheduledItem = "alnevan_Scheduling.alnevan_WeatherConditionIntakeScheduledItem";
        public const string PlanGridScheduledItem = "alnevan_Scheduling.alnevan_PlanGridScheduledItem";
        public const string FieldWireScheduledItem = "alnevan_Scheduling.alnevan_FieldWireScheduledItem";
        public const string AppTriggerScheduledItem = "alnevan_Scheduling.alnevan_AppTriggerScheduledItem";
        public const string ExecuteEventScheduledItem = "alnevan_Scheduling.alnevan_ExecuteEventScheduledItem";
        public const string ExecuteReportScheduledItem = "alnevan_Scheduling.alnevan_ExecuteReportScheduledItem";
        /// <summary>
        /// Named "alnevan_Recurrence", without the ScheduledItem suffix the others carry.
        /// </summary>
        public const string RecurrenceScheduledItem = "alnevan_Scheduling.alnevan_Recurrence";
        public const string SecurityAuditScheduledItem = "alnevan_Scheduling.alnevan_SecurityAuditScheduledItem";
        /// <summary>
        /// This one uses the alnevan_ExtractScheduling module, not alnevan_Scheduling.
        /// </summary>
        public const string ExtractReportScheduledItem = "alnevan_ExtractScheduling.alnevan_ExtractReportScheduledItem";
        public const string EmailSummaryScannerScheduledItem = "alnevan_Scheduling.alnevan_EmailSummaryScannerScheduledItem";
        /// <summary>
        /// The entity part has no "alnevan_" prefix, unlike the other names.
        /// </summary>
        public const string RecertificationScheduledItem = "alnevan_AdminUserRecertification.RecertificationScheduledItem";
        public const string DomainMaintenanceScheduledItem = "alnevan_Scheduling.alnevan_DomainMaintenanceScheduledItem";
        public const string SageIntacctIntegrationScheduledItem = "alnevan_Scheduling.alnevan_SageIntacctIntegrationScheduledItem";
    }
}
