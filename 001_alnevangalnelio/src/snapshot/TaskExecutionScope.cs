/*
 * Runs a batch of tasks either concurrently under a limit or one at a time. Execute creates an
 * executor, lets the action queue tasks with Add and wrap their work in ThrottleAsync, then awaits
 * Finalize. A limit above 1 collects the tasks and caps concurrent throttled bodies with a
 * semaphore; a limit of 1 or less makes Add block on each task and makes ThrottleAsync run the
 * body directly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.snapshot
{
    public class TaskExecutionScope
    {
        public static async Task Execute(int maxParallelTaskCount, Func<TaskExecutionScopeExecutor, Task> action)
        {
            var tasks = new TaskExecutionScopeExecutor(maxParallelTaskCount);

            await action(tasks);
            await tasks.Finalize();
        }

        public static async Task Execute(int maxParallelTaskCount, Action<TaskExecutionScopeExecutor> action)
        {
            var tasks = new TaskExecutionScopeExecutor(maxParallelTaskCount);

            action(tasks);
            await tasks.Finalize();
        }
    }

    public class TaskExecutionScopeExecutor
    {
        private readonly bool _allowParallelism;
        private readonly List<Task> _tasks = new();
        /// <summary>
        /// Each parallel executor owns its semaphore, so every scope keeps its own limit.
        /// </summary>
        private readonly SemaphoreSlim? _parallelismSemaphore;

        public TaskExecutionScopeExecutor(int maxConcurrentTasks)
        {
            _allowParallelism = maxConcurrentTasks > 1;
            if (_allowParallelism)
            {
                _parallelismSemaphore = new SemaphoreSlim(maxConcurrentTasks);
            }
        }

        public void Add(Task task)
        {
            if (_allowParallelism)
            {
                _tasks.Add(task);
            }
            else
            {
                // In serial mode the task is already running; this blocks the caller until it
                // ends, so nothing is left for Finalize.
                task.Wait();
            }
        }

        public async Task Finalize()
        {
            if (_allowParallelism)
            {
                await Task.WhenAll(_tasks.ToArray());
            }
        }

        public async Task ThrottleAsync(Func<Task> action)
        {
            if (!_allowParallelism)
            {
                await action();
                return;
            }

            try
            {
                await _parallelismSemaphore!.WaitAsync();
                await action();
            }
            finally
            {
                // Releasing in finally frees the slot even when the action throws.
                _parallelismSemaphore!.Release();
            }
        }
    }
}
