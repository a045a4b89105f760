/*
 * Checks that a task finishing under one TaskExecutionScopeExecutor leaves the concurrency limit
 * of another executor, created while that task was running, as it was.
 */
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.snapshot;
using Xunit;

namespace Program.Tests.galnelio
{
    public class TaskExecutionScopeTests
    {
        [Fact]
        public async Task ATaskOfAnEarlierScopeEndingLeavesTheLimitOfALaterScopeAsItWas()
        {
            var gate = new TaskCompletionSource();
            var first = new TaskExecutionScopeExecutor(2).ThrottleAsync(() => gate.Task);
            // The second executor is created while the first one's task is still pending.
            var second = new TaskExecutionScopeExecutor(2);
            gate.SetResult();
            await first;

            var started = 0;
            var hold = new TaskCompletionSource();
            // Three held-open tasks against a limit of 2 mean only two may start; started stays at
            // 2 only if the first executor's completion left this limit as it was.
            var tasks = Enumerable.Range(0, 3).Select(_ => second.ThrottleAsync(() => { started++; return hold.Task; })).ToList();

            Assert.Equal(2, started);
            hold.SetResult();
            await Task.WhenAll(tasks);
        }
    }
}
