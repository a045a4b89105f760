using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.assignment;

namespace alnevan.galnelio.hub.assignment
{
    /// <summary>
    /// One link of a chain of assignment handlers; Assign runs this link and those after it.
    /// </summary>
    public interface IAssignmentHandler
    {
        IAssignmentHandler Next { get; }
        Assignment Assignment { get; }
        void Assign(IRuntimeMappingContext mappingContext);
    }
}
