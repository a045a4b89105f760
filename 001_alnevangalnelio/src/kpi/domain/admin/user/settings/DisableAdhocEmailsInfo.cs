/*
 * Ad hoc email setting for one user: a nullable user flag plus the global flag.
 */
namespace alnevan.galnelio.kpi.domain.admin.user.settings;

public class DisableAdhocEmailsInfo
{
    public bool? UserDisabled { get; set; }

    public bool GloballyDisabled { get; set; }
}
