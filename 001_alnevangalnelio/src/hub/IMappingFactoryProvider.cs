namespace alnevan.galnelio.hub
{
    /// <summary>
    /// A context that carries the mapping factory it maps through.
    /// </summary>
    public interface IMappingFactoryProvider
    {
        IMappingFactory MappingFactory { get; }
    }
}
