namespace alnevan.galnelio.hub
{
    /// <summary>
    /// The per-thread hub instance of a domain; HubInstance is the base the host derives from.
    /// </summary>
    public interface IHubInstance
    {
        string DomainKey { get; }
    }
}
