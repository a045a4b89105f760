namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Element and attribute names that ReuseLoader reads and writes.
    /// </summary>
    public class ReuseXml
    {
        #region Public Constants

        public const string Mode = "Mode";
        public const string Parameters = "Parameters";
        public const string Reuse = "Reuse";
        public const string Reuses = "Reuses";
        public const string When = "When";

        #endregion
    }
}
