namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Attribute names that SizeLoader reads and writes.
    /// </summary>
    public class SizeXml
    {
        #region Public Constants

        public const string Height = "Height";
        public const string Width = "Width";

        #endregion
    }
}
