/*
 * Holds string constants only. Changing a value changes the names that PanelLoader writes, and can
 * stop it reading XML saved under the old name.
 */
namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Element and attribute names that PanelLoader reads and writes.
    /// </summary>
    public class PanelXml
    {
        #region Public Constants

        public const string ActionsRef = "ActionsRef";
        public const string Controls = "Controls";
        public const string Name = "Name";
        public const string Panel = "Panel";
        public const string Panels = "Panels";
        public const string ShowDelete = "ShowDelete";
        public const string ShowDeleteConfirmation = "ShowDeleteConfirmation";
        public const string ShowNew = "ShowNew";
        public const string Title = "Title";

        #endregion
    }
}
