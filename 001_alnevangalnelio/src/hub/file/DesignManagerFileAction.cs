namespace alnevan.galnelio.hub.file
{
    /// <summary>
    /// Sets the action for one file within an upload batch. Default is 0, so an unset value leaves
    /// the choice to Design Manager. Reordering the members changes their stored numbers.
    /// </summary>
    public enum DesignManagerFileAction
    {
        /// <summary>
        /// Let Design Manager figure out the proper revision or version action
        /// </summary>
        Default,

        /// <summary>
        /// Force the file to Revise instead
        /// </summary>
        Revise,

        /// <summary>
        /// Force the file to Version instead
        /// </summary>
        Version,

        /// <summary>
        /// Flags current uploaded file as the start of a new revision in the batch
        /// </summary>
        Add,

        /// <summary>
        /// Flags the current uploaded file to be skipped in the batch
        /// </summary>
        Skip
    }
}
