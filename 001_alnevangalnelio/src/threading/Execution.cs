/*
 * Runs work with ExecutionContext flow suppressed, so thread-pool items and tasks queued through
 * it do not capture the caller's ExecutionContext, and with it AsyncLocal values. Execute sets up
 * the suppression around one delegate. The nested ThreadPool and Task classes mirror the
 * QueueUserWorkItem and Task.Run overloads. Each queues its work inside Execute and returns what
 * the system call returns.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.threading
{
    public static class Execution
    {
        internal static void Execute(Action action)
        {
            // SuppressFlow throws InvalidOperationException if flow is already suppressed on this
            // thread, so a call from inside another Execute fails. Disposing the returned
            // AsyncFlowControl restores flow and must happen on the same thread.
            using(ExecutionContext.SuppressFlow())
            {
                action();
            }
        }

        internal static T Execute<T>(Func<T> func)
        {
            using (ExecutionContext.SuppressFlow())
            {
                // The value is returned before the using block ends and flow is restored, so a
                // task returned by func was already created under suppression.
                return func();
            }
        }

        public static class ThreadPool
        {
            public static bool QueueUserWorkItem(WaitCallback waitCallback)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.ThreadPool.QueueUserWorkItem(waitCallback);
                });
            }

            public static bool QueueUserWorkItem(WaitCallback waitCallback, Object objectState)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.ThreadPool.QueueUserWorkItem(waitCallback, objectState);
                });
            }
        }

        /// <summary>
        /// Inside Execution, this nested class hides System.Threading.Tasks.Task, which is why the
        /// non-generic return types are fully qualified. Task&lt;TResult&gt; still binds to the
        /// system type, since this class has no generic form.
        /// </summary>
        public static class Task
        {
            public static System.Threading.Tasks.Task Run(Action action)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(action);
                });
            }

            public static System.Threading.Tasks.Task Run(Action action, CancellationToken cancellationToken)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(action, cancellationToken);
                });
            }

            public static Task<TResult> Run<TResult>(Func<TResult> function)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(function);
                });
            }

            public static Task<TResult> Run<TResult>(Func<TResult> function, CancellationToken cancellationToken)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(function, cancellationToken);
                });
            }

            public static System.Threading.Tasks.Task Run(Func<System.Threading.Tasks.Task> function)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(function);
                });
            }

            public static System.Threading.Tasks.Task Run(Func<System.Threading.Tasks.Task> function, CancellationToken cancellationToken)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(function, cancellationToken);
                });
            }

            /// <summary>
            /// For a function that returns a task, Task.Run unwraps it, so the returned task
            /// completes when the inner task does.
            /// </summary>
            public static Task<TResult> Run<TResult>(Func<Task<TResult>> function)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(function);
                });
            }

            public static Task<TResult> Run<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken)
            {
                return Execution.Execute(() =>
                {
                    return System.Threading.Tasks.Task.Run(function, cancellationToken);
                });
            }
        }
    }
}
