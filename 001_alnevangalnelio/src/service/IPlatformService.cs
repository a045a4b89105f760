/*
 * Runs one API service request and takes a callback typed to receive an ApiServiceResult.
 */
namespace alnevan.galnelio.service
{
    public interface IPlatformService
    {
        void ExecuteRequest(ApiServiceRequest serviceRequest, ApiServiceResultHandler serviceResultHandler);
    }
}
