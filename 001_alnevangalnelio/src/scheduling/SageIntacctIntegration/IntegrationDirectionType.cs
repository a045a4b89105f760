/*
 * Integration directions; None is 0, so an unset value reads as None.
 */
namespace alnevan.galnelio.scheduling.SageIntacctIntegration
{
    public enum IntegrationDirectionType
    {
        None = 0,
        Inbound = 1,
        Outbound = 2
    }
}
