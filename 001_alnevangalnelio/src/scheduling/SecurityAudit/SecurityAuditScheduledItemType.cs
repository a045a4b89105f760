/*
 * Audit item kinds; None is 0, so an unset value reads as None.
 */
namespace alnevan.galnelio.scheduling.SecurityAudit
{
    public enum SecurityAuditScheduledItemType
    {
        None = 0,
        AccountAuditScan = 1
    }
}
