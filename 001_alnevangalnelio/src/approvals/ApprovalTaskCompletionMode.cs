namespace alnevan.galnelio.approvals
{
    public enum ApprovalTaskCompletionMode
    {
        /// <summary>
        /// The default will be the longhand All in the <see cref="ApprovalTask.Tally(string)"/> method.
        /// </summary>
        Default,
        /// <summary>
        /// Default is listed separately from All.
        /// </summary>
        All,
        FirstCompleted,
        MinimumResponses,
        Quorum
    }
}
