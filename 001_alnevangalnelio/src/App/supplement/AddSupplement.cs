namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Names an "Add" supplement entry uses: its node name and the Position it is inserted at.
    /// </summary>
    public static class AddSupplement
    {
        public static class Names
        {
            public const string Add = "Add";
            public const string Position = "Position";
        }
    }
}
