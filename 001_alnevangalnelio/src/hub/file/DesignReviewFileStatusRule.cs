namespace alnevan.galnelio.hub.file
{
    /// <summary>
    /// Shares 0 to 3 with DesignReviewFileStatus. D = 4 has no file status of its own, so a cast of
    /// D to DesignReviewFileStatus gives a value outside that enum unless D is first resolved to
    /// the latest approved package's status.
    /// </summary>
    public enum DesignReviewFileStatusRule
    {
        /// <summary>
        /// Leaves the review file status unchanged in the design package 
        /// when approved.
        /// </summary>
        Default = 0,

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

        /// <summary>
        /// Change the review file status to that of the latest design package
        /// where the file was approved.
        /// </summary>
        D = 4,
    }
}
