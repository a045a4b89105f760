namespace alnevan.galnelio.service
{
    /// <summary>
    /// Sends requests to an authentication server.
    /// </summary>
    public interface IAuthenticationService : IPlatformService
    {
        void EnableUrlRewriting(string originalUrl, string rewriteUrl);
    }
}
