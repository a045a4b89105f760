namespace alnevan.galnelio.service
{
    /// <summary>
    /// Sends requests to the domain service of the current session.
    /// </summary>
    public interface IDomainService : IPlatformService
    {
        void EnableUrlRewriting(string originalUrl, string rewriteUrl);
    }
}
