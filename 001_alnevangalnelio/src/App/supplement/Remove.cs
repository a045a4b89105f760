namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// The node name of a supplement entry that makes the "Remove" change; Create methods switch on it.
    /// </summary>
    public static class Remove
    {
        public static class Names
        {
            public const string Remove = "Remove";
        }
    }
}
