using System.Xml.Linq;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Loader class used to serialize the settings for the
    /// PanelItemControl.  This class will load and save
    /// settings from and to XML
    /// </summary>
    public class PanelItemControlSettingsLoader :
        LoaderBase<PanelItemControlSettings>
    {

        /// <summary>
        /// Default constructor.  Will call the base class with the
        /// correct XML element names:
        ///
        /// PanelItemSettings
        /// PanelItemSettings
        /// </summary>
        public PanelItemControlSettingsLoader()
            : base(PanelItemControlSettingsXml.PanelItemSettings,
                PanelItemControlSettingsXml.PanelItemSettings)
        {

        }

        /// <summary>
        /// Create the fields within the PanelItemControlSettings from the XML element.
        /// </summary>
        /// <param name="panelItemControlSettingsXml">XML to generate the PanelItemControlSettings from.</param>
        /// <param name="panelItemControlSettings">PanelItemControlSettings to populate.</param>
        protected override void createFromXml(
            XElement panelItemControlSettingsXml, PanelItemControlSettings panelItemControlSettings)
        {
            // A missing SelectedControls element is not an error; the settings keep whatever
            // SelectedControls list they already had.
            XElement controlsXml =
                panelItemControlSettingsXml.Element(PanelItemControlSettingsXml.SelectedControls);

            if (controlsXml != null)
            {
                ControlLoader loader = new ControlLoader();

                // Only children named Control are read, in document order, so the saved order of
                // the selected controls is kept.
                foreach (var item in controlsXml.Elements(ControlXml.Control))
                {
                    Control control = loader.CreateFromXml(item);

                    panelItemControlSettings.SelectedControls.Add(control);
                }
            }

        }
        /// <summary>
        /// Creates the PanelItemControlSettings XML from the PanelItemControlSettings.
        /// </summary>
        /// <param name="panelItemControlSettings">PanelItemControlSettings to create XML from.</param>
        /// <param name="panelItemControlSettingsXml">XML to populate.</param>
        protected override void createXml(
            PanelItemControlSettings panelItemControlSettings,
            XElement panelItemControlSettingsXml)
        {
            // The SelectedControls element is always written, even for an empty list, so an empty
            // selection reads back as empty rather than absent.
            XElement controlsXml = new XElement(
                PanelItemControlSettingsXml.SelectedControls);
            ControlLoader loader =
                new ControlLoader();

            foreach (Control control in panelItemControlSettings.SelectedControls)
            {
                XElement controlXml = loader.CreateXml(control);
                controlsXml.Add(controlXml);
            }

            panelItemControlSettingsXml.Add(controlsXml);
        }
    }

    /// <summary>
    /// Element names shared by the loader below; renaming either constant changes the saved XML and
    /// stops older files from loading.
    /// </summary>
    public class PanelItemControlSettingsXml
    {
        public const string PanelItemSettings = "PanelItemSettings";
        public const string SelectedControls = "SelectedControls";
    }
}
