namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Element names used only by radio lists.
    /// </summary>
    public class RadioListSettingsXml
    {
        #region Public Constants

        public const string Options = "Options";
        public const string Orientation = "Orientation";
        public const string RadioListSettings = "RadioListSettings";

        #endregion
    }
}
