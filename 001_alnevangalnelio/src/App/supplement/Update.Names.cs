namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// The node name of a supplement entry that makes the "Update" change; Create methods switch on it.
    /// </summary>
    public static class Update
    {
        public static class Names
        {
            public const string Update = "Update";
        }
    }
}
