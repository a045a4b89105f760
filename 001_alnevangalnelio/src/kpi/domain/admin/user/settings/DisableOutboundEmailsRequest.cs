/*
 * Body for UpdateDisableOutboundEmails, carrying the requested disabled flag.
 */
namespace alnevan.galnelio.kpi.domain.admin.user.settings;

public class DisableOutboundEmailsRequest
{
    public bool? Disabled { get; set; }
}
