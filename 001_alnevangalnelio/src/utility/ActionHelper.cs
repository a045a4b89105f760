using System;
using System.Threading.Tasks;
using alnevan.galnelio.common;

namespace alnevan.galnelio.utility
{
    public static class ActionHelper
    {
        /// <summary>
        /// Watches a task that is started and not awaited, so that its failure is not lost: the
        /// exception goes to onException, or to the process log when none is given. The returned
        /// task completes once the watched one has ended and its failure has been handed on.
        /// </summary>
        public static Task CaptureContinuation(this Task task, Action<Exception> onException = null)
        {
            return task.ContinueWith(t =>
            {
                if (!t.IsFaulted)
                {
                    return;
                }
                var exception = t.Exception.GetBaseException();
                if (onException != null)
                {
                    onException(exception);
                }
                else
                {
                    Logger.Error(nameof(ActionHelper), "A task that was not awaited failed: {0}", exception);
                }
            }, TaskScheduler.Default);
        }
    }
}
