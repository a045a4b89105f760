namespace alnevan.galnelio.service
{
    /// <summary>
    /// Sends requests to the gateway service of the current session.
    /// </summary>
    public interface IGatewayService : IPlatformService
    {
        void EnableUrlRewriting(string originalUrl, string rewriteUrl);
    }
}
