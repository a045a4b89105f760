/*
 * Holds the attribute names of a post record: message text, posting time, edited and removed
 * flags, mentions, reactions, replies and viewers. Each value equals its constant's name.
 */
namespace alnevan.galnelio.discussion
{
    /// <summary>
    /// Defines Post attributes
    /// </summary>
    public static class PostAttributes
    {
        public const string Discussion = "Discussion";
        public const string IsEdited = "IsEdited";
        public const string IsRemoved = "IsRemoved";
        public const string Mentions = "Mentions";
        public const string Message = "Message";
        public const string Original = "Original";
        public const string PostedDateTime = "PostedDateTime";
        public const string Reactions = "Reactions";
        public const string RepliesTo = "RepliesTo";
        public const string ViewedBy = "ViewedBy";
    }
}
