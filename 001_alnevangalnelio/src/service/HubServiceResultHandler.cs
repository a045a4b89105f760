/*
 * Callback type that receives one HubServiceResult.
 */
namespace alnevan.galnelio.service
{
    public delegate void HubServiceResultHandler(HubServiceResult result);
}
