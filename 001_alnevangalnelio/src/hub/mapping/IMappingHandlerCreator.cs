using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;

namespace alnevan.galnelio.hub.mapping
{
    /// <summary>
    /// Creates the handler for one mapping, linked in front of nextHandler.
    /// </summary>
    public interface IMappingHandlerCreator
    {
        IMappingHandler Create(Mapping mapping, ICompiledEntityDef fromEntityDef, ICompiledEntityDef toEntityDef, IMappingHandler nextHandler, IRuntimeMappingContext mappingContext);
    }
}
