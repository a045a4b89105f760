/*
 * Starts an unstarted task while ExecutionContext flow is suppressed, so the task does not inherit
 * the caller's context.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.threading
{
    public static class TaskExtensions
    {
        public static void StartExecution(this Task task)
        {
            Execution.Execute(()=>
                {
                    task.Start();
                });
        }
    }
}
