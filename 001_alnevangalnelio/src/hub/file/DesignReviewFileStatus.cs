namespace alnevan.galnelio.hub.file
{
    /// <summary>
    /// The explicit numbers for A, B and C equal those in DesignReviewFileStatusRule, so a value
    /// can be cast between the two enums. The rule enum adds D = 4, which has no counterpart here.
    /// </summary>
    public enum DesignReviewFileStatus
    {
        /// <summary>
        /// Leaves the review file status unchanged in the design package 
        /// when approved.
        /// </summary>
        Default=0,
        /// <summary>
        /// Changes the review file status to A in the design package when 
        /// approved
        /// </summary>
        A = 1,
        /// <summary>
        /// Changes the review file status to B in the design package when 
        /// approved
        /// </summary>
        B = 2,
        /// <summary>
        /// Changes the review file status to C in the design package when 
        /// approved
        /// </summary>
        C = 3,
    }
}
