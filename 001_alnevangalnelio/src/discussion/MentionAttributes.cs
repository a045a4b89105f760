/*
 * Holds the attribute names of a mention record, including a start and an end for a range and a
 * token id.
 */
namespace alnevan.galnelio.discussion
{
    /// <summary>
    /// Defines Mention attributes
    /// </summary>
    public static class MentionAttributes
    {
        public const string Contact = "Contact";
        public const string DisplayText = "DisplayText";
        public const string RangeEnd = "RangeEnd";
        public const string RangeStart = "RangeStart";
        public const string TokenId = "TokenId";
    }
}
