using System;

namespace alnevan.galnelio.launch
{
    /// <summary>
    /// What type of activity are you launching.
    /// </summary>
    [Serializable] 
    public enum ActivityType
    {
        /// <summary>
        /// A message.
        /// </summary>
        Message,
        /// <summary>
        /// Task has no doc comment. Message is 0 and Task is 1.
        /// </summary>
        Task
    }
}
