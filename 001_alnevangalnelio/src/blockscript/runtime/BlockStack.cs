/*
 * Walks a list of block executors in order, with one index marking the next executor to run.
 * BlockStacks uses HasExecutor to decide when this stack is finished and can be popped. Next runs
 * exactly one executor per call.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    using System.Collections.Generic;

    using alnevan.galnelio.blockscript.runtime.executor;

    public class BlockStack<T> where T : class
    {
        protected List<BlockExecutor<T>> _blockExecutors;
        protected int _blockIndex;

        public BlockStack(List<BlockExecutor<T>> blockExecutors)
        {
            _blockExecutors = blockExecutors;
            _blockIndex = 0;
        }

        public virtual ExecutionState Next(BlockExecutionContext<T> blockExecutionContext)
        {
            // Calling Next after the last executor is an error. Callers are expected to check
            // HasExecutor, which BlockStacks.Prepare does.
            if (_blockIndex >= _blockExecutors.Count)
            {
                throw new RuntimeException("BlockStack Index Invalid.");
            }

            BlockExecutor<T> blockExecutor = _blockExecutors[_blockIndex];
            // The index moves before the executor runs. If the executor pushes a new stack or
            // pauses asynchronously, resuming will not run it a second time.
            _blockIndex++;
            return blockExecutor.Execute(blockExecutionContext);
        }

        public virtual bool HasExecutor()
        {
            return _blockIndex < _blockExecutors.Count;
        }
    }
}
