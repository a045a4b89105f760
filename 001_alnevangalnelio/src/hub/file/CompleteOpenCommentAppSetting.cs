namespace alnevan.galnelio.hub.file
{
    /// <summary>
    /// Specifies whether to automatically complete comments 
    /// attached to open apps after being revised.
    /// </summary>
    /// <remarks>
    /// For this to work the person must have the required permission.
    /// </remarks>
    public enum CompleteOpenCommentAppSetting
    {
        /// <summary>
        /// Default is resolve to the domain administration setting.
        /// </summary>
        Default,

        /// <summary>
        /// Always complete comments.
        /// </summary>
        Always,

        /// <summary>
        /// Complete comments and warn in UI.
        /// </summary>
        Warning,

        /// <summary>
        /// Never complete comments.
        /// </summary>
        Never
    }
}
