/*
 * One recorded action on a feedback entry: the action text, the user and the time; FeedbackLoader
 * reads and writes it.
 */
namespace alnevan.galnelio.feedback
{
    using System;

    public class FeedbackOperation
    {
        public string Action { get; set; }

        public string UserName { get; set; }

        public DateTime Time { get; set; }
    }
}
