namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Property names of a data store table column that names a table attribute.
    /// </summary>
    public static class TableAttributeColumn
    {
        public static class Names
        {
            public const string AttributeName = "AttributeName";
        }
    }
}
