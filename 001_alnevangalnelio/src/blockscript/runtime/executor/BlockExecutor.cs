/*
 * Defines one executable step of a block script, run once per call by BlockStack.Next against the
 * shared context.
 */
namespace alnevan.galnelio.blockscript.runtime.executor
{
    public abstract class BlockExecutor<T> where T : class
    {
        public abstract ExecutionState Execute(BlockExecutionContext<T> context);
    }
}
