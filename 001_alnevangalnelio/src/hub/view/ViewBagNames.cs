namespace alnevan.galnelio.hub.view
{
    /// <summary>
    /// Names of objects the consumer adds to the view bag.
    /// </summary>
    public static class ViewBagNames
    {
        /// <summary>
        /// View bag name used to indicate the application list's display label.
        /// </summary>
        public const string AppListLabel = "AppListLabel";
    }
}
