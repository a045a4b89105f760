namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the names of child base attributes.
    /// </summary>
    public static class ChildBaseAttribute
    {
        /// <summary>
        /// Identifies the parent.
        /// </summary>
        public const string Parent = "Parent";
    }
}
