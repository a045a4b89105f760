namespace alnevan.galnelio.hub.context
{
    /// <summary>
    /// The host object a ContextFactory belongs to. Callers test it for the provider interfaces
    /// it also implements, such as ICurrencyMetadataProvider.
    /// </summary>
    public interface IContextFactoryContainer
    {
    }
}
