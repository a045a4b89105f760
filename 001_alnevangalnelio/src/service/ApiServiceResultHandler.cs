/*
 * Callback type that receives one ApiServiceResult.
 */
namespace alnevan.galnelio.service
{
    public delegate void ApiServiceResultHandler(ApiServiceResult result);
}
