/*
 * Holds the attribute names used on discussion records. Each value equals its constant's name, so
 * code that builds or reads a discussion can name its attributes without repeating the strings.
 */
namespace alnevan.galnelio.discussion
{
    /// <summary>
    /// Defines Discussion attributes
    /// </summary>
    public static class DiscussionAttributes
    {
        public const string IsPrivate = "IsPrivate";
        public const string LinkedRecords = "LinkedRecords";
        public const string Participants = "Participants";
        public const string ParticipantsForSearch = "ParticipantsForSearch";
        public const string Posts = "Posts";
        public const string RecentPost = "RecentPost";
        public const string SourceApplication = "SourceApplication";
        public const string SourceRecord = "SourceRecord";
        public const string Subject = "Subject";
    }
}
