namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// The node name of a supplement entry that makes the "Add" change; Create methods switch on it.
    /// </summary>
    public static class Add
    {
        public static class Names
        {
            public const string Add = "Add";
        }
    }
}
