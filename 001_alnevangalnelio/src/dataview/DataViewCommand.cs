namespace alnevan.galnelio.dataview
{
    /// <summary>
    /// Defines the commands for the <see cref="DataViewServiceAgent"/> class.
    /// </summary>
    public enum DataViewCommand
    {
        /// <summary>
        /// No command found.
        /// </summary>
        None,

        /// <summary>
        /// Saves or updates a view or pivot view
        /// </summary>
        Save,

        /// <summary>
        /// Sets a view or pivot view as the default for a user.
        /// </summary>
        SetDefault,

        /// <summary>
        /// Gets the views and definitions for an entity def.
        /// </summary>
        GetViewsAndDefinitions,

        /// <summary>
        /// Deletes the spud and the spud view along with any other views that reference the spud.
        /// </summary>
        DeleteDefinition,

        /// <summary>
        /// Get the chart views for an entity def.
        /// </summary>
        GetChartViews
    }
}
