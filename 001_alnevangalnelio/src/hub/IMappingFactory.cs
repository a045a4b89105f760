using alnevan.galnelio.hub.assignment;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.mapping;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Runs a mapping context and hands out the creators of its mapping and assignment handlers.
    /// </summary>
    public interface IMappingFactory
    {
        IMappingHandlerCreator MappingCreator { get; }
        IAssignmentHandlerCreator AssignmentCreator { get; }
        void Map(IRuntimeMappingContext mappingContext);
    }
}
