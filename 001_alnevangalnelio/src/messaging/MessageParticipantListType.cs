namespace alnevan.galnelio.messaging
{
    /// <summary>
    /// Contains static properties that identify message  types.
    /// </summary>
    public enum MessageParticipantListType
    {
        /// <summary>
        /// TO is 0 and FROM is 3. Adding a kind before FROM would renumber FROM.
        /// </summary>
        TO,
        CC,
        BCC,
        FROM
    }
}
