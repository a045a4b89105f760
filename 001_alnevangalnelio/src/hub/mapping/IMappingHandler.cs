using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;

namespace alnevan.galnelio.hub.mapping
{
    /// <summary>
    /// One link of a chain of mapping handlers; Map runs this link and those after it.
    /// </summary>
    public interface IMappingHandler
    {
        IMappingHandler Next { get; }
        Mapping Mapping { get; }
        void Map(IRuntimeMappingContext mappingContext);
    }
}
