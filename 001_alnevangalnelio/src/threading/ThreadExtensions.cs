/*
 * Starts a thread with ExecutionContext flow suppressed, so it does not inherit the caller's
 * ExecutionContext.
 */
using System.Threading;

namespace alnevan.galnelio.threading
{
    public static class ThreadExtensions
    {
        public static void StartExecution(this Thread thread)
        {
            using (ExecutionContext.SuppressFlow())
            {
                thread.Start();
            }
        }

        public static void StartExecution(this Thread thread, object state)
        {
            using (ExecutionContext.SuppressFlow())
            {
                // Start(state) needs a thread built with a ParameterizedThreadStart; otherwise it
                // throws InvalidOperationException.
                thread.Start(state);
            }
        }
    }
}
