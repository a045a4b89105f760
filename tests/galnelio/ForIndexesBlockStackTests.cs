/*
 * Runs a ForIndexes loop through a BlockExecutionContext and checks which indexes the loop hands
 * to its body. The loop's stack is pushed before Execute, so Execute drives the loop, which runs
 * the body once per index.
 */
using System.Collections.Generic;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.blockscript.blocks;
using alnevan.galnelio.blockscript.runtime;
using alnevan.galnelio.blockscript.runtime.executor;
using alnevan.galnelio.blockscript.runtime.slot;
using alnevan.Platform.Feature.BlockScript.Executor.ForIndexes;
using Xunit;

namespace Program.Tests.galnelio
{
    public class ForIndexesBlockStackTests
    {
        /// <summary>
        /// The loop's body: notes the index slot each time it runs.
        /// </summary>
        private class ReadIndex : BlockExecutor<object>
        {
            /// <summary>
            /// Filled in run order, one entry for each time the body runs.
            /// </summary>
            public List<long> Seen { get; } = new List<long>();

            public override ExecutionState Execute(BlockExecutionContext<object> context)
            {
                // Reads the slot named by OutputCurrentIndex, "i", so the loop has to write the
                // slot before each body run.
                Seen.Add(context.Scope.GetSlot<LongSlot>("i").Value);
                return ExecutionState.Synchronous;
            }
        }

        [Fact]
        public void TheLoopsBodySeesEachIndexItStepsThrough()
        {
            // Start 1, step 2: 1, 3 and 5 are visited; the next step, 7, passes EndIndex 6 and
            // ends the loop.
            var loop = new ForIndexes { StartIndex = 1, EndIndex = 6, IndexIncrement = 2, OutputCurrentIndex = "i" };
            var body = new ReadIndex();
            var context = new BlockExecutionContext<object>(new BlockScript(), new List<BlockExecutor<object>>(), true, null, null);
            context.PushStack(new ForIndexesBlockStack<object>(loop, new List<BlockExecutor<object>> { body }));

            context.Execute();

            // Exactly three runs are expected, with nothing before 1 and nothing after 5.
            Assert.Equal(new long[] { 1, 3, 5 }, body.Seen);
        }
    }
}
