/*
 * Display strings for a design-manager revision's status across upload, QA, design review, release
 * and supersession.
 */
namespace alnevan.galnelio.hub.file
{
    public static class DesignManagerRevisionStatus
    {
        public const string NoFile = "No File";
        public const string Uploaded = "Uploaded";
        public const string Rejected = "Rejected";
        public const string RejectedAwaitingRevision = "Rejected - Awaiting Revision";
        public const string SubmittedToQA = "Submitted To QA";
        /// <summary>
        /// The value is hyphenated, unlike the member name.
        /// </summary>
        public const string ResubmittedToQA = "Re-submitted To QA";
        public const string QAAccepted = "QA Accepted";
        public const string QARejected = "QA Rejected";
        public const string IssuedForDesignReview = "Issued For Design Review";
        public const string PendingFinalApproval = "Pending Final Approval";
        public const string Released = "Released";
        public const string Superseded = "Superseded";
        public const string Resubmit = "Resubmit";
        /// <summary>
        /// DRCancelled and DRRecalled spell out "Design Review" in their values, so stored strings
        /// must match these values rather than the member names.
        /// </summary>
        public const string DRCancelled = "Design Review Cancelled";
        public const string DRRecalled = "Design Review Recalled";
    }
}
