namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Integer UI error codes grouped by area; they are not in value order, so check for clashes
    /// when adding one.
    /// </summary>
    public static class UIErrorCode
    {

        // ---------------------------------------------------
        // General
        // ---------------------------------------------------

        /// <summary>
        /// UI general exception 
        /// </summary>
        public const int UIErrorGeneral = 10000;

        // ---------------------------------------------------
        // Views
        // ---------------------------------------------------

        /// <summary>
        /// Unable to parse 'control' permission
        /// </summary>
        public const int AppViewControlPermissionParse = 10020;

        /// <summary>
        /// View Permission denied
        /// </summary>
        public const int AppViewPermissionDenied = 10010;

        /// <summary>
        /// View was not found or does not exist
        /// </summary>
        public const int AppViewNotFound = 10030;

        // ---------------------------------------------------
        // Applications
        // ---------------------------------------------------

        /// <summary>
        /// Application Permission denied
        /// </summary>
        public const int AppPermissionDenied = 10040;

        // ---------------------------------------------------
        // Workspaces 
        // ---------------------------------------------------

        /// <summary>
        /// Workspace Permission denied
        /// </summary>
        public const int WorkspacePermissionDenied = 10100;

        /// <summary>
        /// Workspace was not found or does not exist
        /// </summary>
        public const int WorkspaceNotFound = 10120;

        // ---------------------------------------------------
        // Views
        // --------------------------------------------------- 

        /// <summary>
        /// A View and a DataSource were defined with the same name
        /// </summary>
        public const int DuplicateDataViewName = 10200;

        // ---------------------------------------------------
        // Navigation
        // --------------------------------------------------- 

        /// <summary>
        /// An attempt was made to set an anchor via a parameter but the attribute could not be resolved to a 'View'
        /// </summary>
        public const int ActionParameterEntityViewNotFullyQualified = 10300;

        /// <summary>
        /// 10045 falls inside the application range and outside any labelled group.
        /// </summary>
        public const int EntityCouldNotBeAttached = 10045;
    }
}
