namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Builds runtime contexts (directive and mapping contexts) from the arguments the caller hands
    /// in. ContextFactory is the implementation.
    /// </summary>
    public interface IHubContextProvider
    {
        I CreateContext<I>(params object[] args);
    }
}
