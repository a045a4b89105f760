using System;
using System.Threading.Tasks;

namespace alnevan.galnelio
{

    /// <summary>
    /// These handlers indicate that an awaited call is going to be executed asynchronoulsly and that it has ended.
    /// The callbacks are mainly used to indicate that code is running and should not be interupted. 
    /// Callback has an ID that can be matched to indicate start and end
    /// </summary>
    public static class AwaitHelper
    {
        public static event AsynchronousExecutionEventHandler BeginEvent;
        public static event AsynchronousExecutionEventHandler EndEvent;

        /// <summary>
        /// Begin and End fire with the same id, and End fires even when the task throws.
        /// </summary>
        public static async Task Await(Func<Task> task)
        {
            var eventId = Guid.NewGuid();

            try
            {
                // If a Begin handler throws, End still fires for an id whose task never ran.
                BeginEvent?.Invoke(eventId);
                await task();
            }
            finally
            {
                EndEvent?.Invoke(eventId);
            }
        }

        public static async Task<T> Await<T>(Func<Task<T>> task)
        {
            var eventId = Guid.NewGuid();

            try
            {
                BeginEvent?.Invoke(eventId);
                return await task();
            }
            finally
            {
                EndEvent?.Invoke(eventId);
            }
        }
    }
}
