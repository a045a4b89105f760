using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.assignment;

namespace alnevan.galnelio.hub.assignment
{
    /// <summary>
    /// Creates the handler for one assignment, linked in front of nextHandler.
    /// </summary>
    public interface IAssignmentHandlerCreator
    {
        IAssignmentHandler Create(Assignment assignment, ICompiledEntityDef toEntityDef, IAssignmentHandler nextHandler, IRuntimeMappingContext mappingContext);
    }
}
