/*
 * Runs a counted loop over block executors as a state machine that takes one step per Next call.
 * Initialize reads the start index and moves to Evaluate. Evaluate compares the current index with
 * the end index, then either stores the index and enters Run or moves to Terminate. Run hands each
 * call to the base BlockStack until its block index reaches the executor count, then adds the
 * increment and returns to Evaluate. Initialize and Evaluate steps run no blocks and report
 * Synchronous, and HasExecutor turns false only in Terminate.
 */
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.runtime;
using alnevan.galnelio.blockscript.runtime.executor;
using alnevan.galnelio.blockscript.runtime.slot;
using System.Collections.Generic;

namespace alnevan.Platform.Feature.BlockScript.Executor.ForIndexes
{

    public class ForIndexesBlockStack<T> : BlockStack<T> where T : class
    {
        private alnevan.galnelio.blockscript.blocks.ForIndexes _forIndexes;
        private ForIndexesExecutionState _executeState;

        private long _currentIndex = 0;
        private long _indexIncrement;

        public ForIndexesBlockStack(alnevan.galnelio.blockscript.blocks.ForIndexes forIndexes, List<BlockExecutor<T>> blockExecutors)
            : base(blockExecutors)
        {
            _forIndexes = forIndexes;
            _executeState = ForIndexesExecutionState.Initialize;
            // A zero or negative increment becomes 1, so the index always rises; IndexIncrement -2
            // steps by 1.
            _indexIncrement = _forIndexes.IndexIncrement > 0 ? _forIndexes.IndexIncrement : 1;
        }

        public override ExecutionState Next(BlockExecutionContext<T> blockExecutionContext)
        {
            switch (_executeState)
            {
                case ForIndexesExecutionState.Initialize:
                    // The start is read once, so changing the start slot inside the body does not
                    // restart the loop.
                    _currentIndex = getSetIndex(_forIndexes.StartIndexInput, _forIndexes.StartIndex, blockExecutionContext);

                    _executeState = ForIndexesExecutionState.Evaluate;
                    break;
                case ForIndexesExecutionState.Evaluate:
                    if (evaluate(blockExecutionContext))
                    {
                        // Resetting the inherited block index makes the base stack begin each pass
                        // at its first executor.
                        _blockIndex = 0;
                        // The output slot is rewritten before every pass and holds the index of
                        // the pass about to run.
                        if (!string.IsNullOrEmpty(_forIndexes.OutputCurrentIndex))
                            blockExecutionContext.Scope.SetSlot(_forIndexes.OutputCurrentIndex, new LongSlot(_currentIndex));
                        _executeState = ForIndexesExecutionState.Run;
                    }
                    else
                    {
                        _executeState = ForIndexesExecutionState.Terminate;
                    }

                    break;

                case ForIndexesExecutionState.Run:
                    ExecutionState executionState = base.Next(blockExecutionContext);

                    // The increment happens only after the last executor of a pass has been handed
                    // to the base stack.
                    if (_blockIndex == _blockExecutors.Count)
                    {
                        _executeState = ForIndexesExecutionState.Evaluate;
                        _currentIndex += _indexIncrement;
                    }

                    return executionState;
                default:
                    // A Next call after Terminate lands here and throws, so callers must check
                    // HasExecutor before calling Next.
                    throw new RuntimeException("Invalid ForIndexes Execution State");
            }
            return ExecutionState.Synchronous;
        }

        /// <summary>
        /// An empty slot name falls back to the block's constant. A named slot must exist and hold
        /// a LongSlot, otherwise a RuntimeException is thrown at Initialize or at the next
        /// Evaluate.
        /// </summary>
        private long getSetIndex(string input, long defaultValue, BlockExecutionContext<T> blockExecutionContext)
        {
            if (string.IsNullOrEmpty(input))
            {
                return defaultValue;
            }

            if (blockExecutionContext.Scope.IsSlot(input) && blockExecutionContext.Scope.Slots[input] is LongSlot)
            {
                return blockExecutionContext.Scope.GetSlot<LongSlot>(input).Value;
            }

            throw new RuntimeException("Missing or invalid slot type");
        }

        private bool evaluate(BlockExecutionContext<T> blockExecutionContext)
        {
            // The end is re-read on every Evaluate, so the body can move the bound. The bound is
            // inclusive: start 0, end 2 and increment 1 run indices 0, 1 and 2 and stop at 3,
            // while start 5 with end 2 runs no pass.
            long end = getSetIndex(_forIndexes.EndIndexInput, _forIndexes.EndIndex, blockExecutionContext);
            return (_currentIndex <= end);
        }

        public override bool HasExecutor()
        {
            return !(_executeState == ForIndexesExecutionState.Terminate);
        }
    }
}
