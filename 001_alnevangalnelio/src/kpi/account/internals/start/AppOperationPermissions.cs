/*
 * Plain data holder for the operation names a user may run, plus domain-administrator and
 * analytics flags.
 */
using System.Collections.Generic;



namespace alnevan.galnelio.kpi.account.internals.start
{
    public class AppOperationPermissions
    {
        public List<string> OperationNames { get; set; }
        public bool IsDomainAdministrator { get; set; }
        public bool IsAnalyticsEnabled { get; set; }
    }
}
