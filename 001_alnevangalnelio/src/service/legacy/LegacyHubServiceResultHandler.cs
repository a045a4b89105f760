/*
 * Callback type that receives one LegacyHubServiceResult.
 */
namespace alnevan.galnelio.service.legacy
{
    public delegate void LegacyHubServiceResultHandler(LegacyHubServiceResult result);
}
