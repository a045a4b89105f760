using System;

namespace alnevan.galnelio
{
    /// <summary>
    /// Defines the Event
    /// handler for asynchronous executions.
    /// </summary>
    /// <param name="eventId"></param>
    public delegate void AsynchronousExecutionEventHandler(Guid eventId);
}
