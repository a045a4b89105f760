/*
 * A thread context that records which kind of container partition context is active; the type is
 * fixed at construction, and true is passed to the base ThreadContext.
 */
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.context
{
    public class ContainerPartitionContext : ThreadContext<ContainerPartitionContext>
    {
        public ContainerPartitionContext(ContainerPartitionContextType containerPartitionContextType) : base(true)
        {
            ContextType = containerPartitionContextType;
        }

        public ContainerPartitionContextType ContextType { get; private set; }
    }
}
