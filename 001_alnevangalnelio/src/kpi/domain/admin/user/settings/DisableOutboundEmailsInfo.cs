/*
 * Outbound email setting: a nullable per-user flag plus the non-nullable global flag.
 */
namespace alnevan.galnelio.kpi.domain.admin.user.settings;

public class DisableOutboundEmailsInfo
{
    public bool? UserDisabled { get; set; }

    public bool GloballyDisabled { get; set; }
}
