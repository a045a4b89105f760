/*
 * Wraps each TaskFactory.StartNew overload in Execution.Execute, so tasks start without capturing
 * the caller's ExecutionContext. Each overload forwards its arguments unchanged and returns the
 * factory's task. TaskFactory has instance StartNew methods with these same parameter lists, and
 * C# prefers instance methods over extensions. These overloads therefore run only in static form,
 * as TaskFactoryExtensions.StartNew(factory, ...). For the same reason, the call inside each
 * lambda reaches the factory's own method, not back into this class.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.threading
{
    public static class TaskFactoryExtensions
    {
        /// <summary>
        /// If function is an async lambda, TResult is itself a Task and StartNew does not unwrap
        /// it: the outer task finishes once the inner task is returned, not when it completes.
        /// </summary>
        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, Func<TResult> function)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function);
                });
        }

        /// <summary>
        /// Without a scheduler argument, StartNew uses the factory's scheduler, or
        /// TaskScheduler.Current when the factory has none.
        /// </summary>
        public static Task StartNew(this TaskFactory taskFactory, Action action)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action);
                });
        }

        /// <summary>
        /// If the token is already cancelled, the returned task is cancelled and action never runs.
        /// </summary>
        public static Task StartNew(this TaskFactory taskFactory, Action action, CancellationToken cancellationToken)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, cancellationToken);
                });
        }

        /// <summary>
        /// state is handed to action when it runs and is also exposed as the task's AsyncState.
        /// </summary>
        public static Task StartNew(this TaskFactory taskFactory, Action<object> action, object state, CancellationToken cancellationToken)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, state, cancellationToken);
                });
        }

        /// <summary>
        /// creationOptions such as LongRunning or DenyChildAttach pass straight through to the
        /// factory.
        /// </summary>
        public static Task StartNew(this TaskFactory taskFactory, Action<object> action, object state, TaskCreationOptions creationOptions)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, state, creationOptions);
                });
        }

        /// <summary>
        /// The explicit scheduler overrides the factory's own for this one task only.
        /// </summary>
        public static Task StartNew(this TaskFactory taskFactory, Action<object> action, object state, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, state, cancellationToken, creationOptions, scheduler);
                });
        }

        /// <summary>
        /// A token cancelled before the start yields a cancelled task, and reading its Result then
        /// throws.
        /// </summary>
        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, Func<TResult> function,
                                                      CancellationToken cancellationToken)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, cancellationToken);
                });
        }

        public static Task StartNew(this TaskFactory taskFactory, Action action, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, cancellationToken, creationOptions, scheduler);
                });
        }

        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, Func<TResult> function, CancellationToken cancellationToken, TaskCreationOptions creationOptions, TaskScheduler scheduler)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, cancellationToken, creationOptions, scheduler);
                });
        }

        /// <summary>
        /// The Func&lt;object, TResult&gt; overloads receive state as their only argument, so
        /// function can run without capturing outer variables.
        /// </summary>
        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, 
                                                      Func<object, TResult> function, object state)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, state);
                });
        }

        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, 
                                                      Func<object, TResult> function, object state, 
                                                    CancellationToken cancellationToken)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, state, cancellationToken);
                });
        }

        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, 
                                                      Func<object, TResult> function, object state, 
                                                      TaskCreationOptions creationOptions)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, state, creationOptions);
                });
        }

        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, 
                                                      Func<object, TResult> function, object state, 
                                                      CancellationToken cancellationToken, 
                                                        TaskCreationOptions creationOptions,
                                                        TaskScheduler scheduler)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, state, cancellationToken, creationOptions, scheduler);
                });
        }

        /// <summary>
        /// Overloads that take options but no token use the factory's default CancellationToken.
        /// </summary>
        public static Task StartNew(this TaskFactory taskFactory, Action action, TaskCreationOptions creationOptions)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, creationOptions);
                });
        }

        public static Task<TResult> StartNew<TResult>(this TaskFactory taskFactory, Func<TResult> function, TaskCreationOptions creationOptions)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(function, creationOptions);
                });
        }

        public static Task StartNew(this TaskFactory taskFactory, Action<object> action, object state)
        {
            return Execution.Execute(() =>
                {
                    return taskFactory.StartNew(action, state);
                });
        }
    }
}
