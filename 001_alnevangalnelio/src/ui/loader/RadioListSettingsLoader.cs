using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Loads and saves radio list settings: an orientation and a list of options.
    /// </summary>
    public class RadioListSettingsLoader :
        LoaderBase<RadioListSettings>
    {
        protected ListItemOptionLoader _optionsLoader =
            new ListItemOptionLoader();

        /// <summary>
        /// Default constructor.  Will call the base class with the
        /// correct XML element names:
        ///
        /// RadioListSettings
        /// RadioListSettings
        /// </summary>
        public RadioListSettingsLoader()
            : base(RadioListSettingsXml.RadioListSettings, RadioListSettingsXml.RadioListSettings)
        {

        }

        /// <summary>
        /// Create the fields within the RadioListSettings from the XML element.
        /// </summary>
        /// <param name="radioListSettingsXml">XML to generate the RadioListSettings from.</param>
        /// <param name="radioListSettings">RadioListSettings to populate.</param>
        protected override void createFromXml(
            XElement radioListSettingsXml, RadioListSettings radioListSettings)
        {
            // A missing or unknown Orientation reads as Vertical.
            radioListSettings.Orientation = EnumHelper<Orientation>.Parse(
                radioListSettingsXml.GetString(RadioListSettingsXml.Orientation), Orientation.Vertical);
            // All Options elements are taken, and every child of each is loaded as an option
            // regardless of its name.
            var options = radioListSettingsXml.Elements(RadioListSettingsXml.Options);
            if (options.Any())
            {
                var loader = new ListItemOptionLoader();
                radioListSettings.Options.AddRange(options.Elements().Select(loader.CreateFromXml));
            }
        }
        /// <summary>
        /// Creates the RadioListSettings XML from the RadioListSettings.
        /// </summary>
        /// <param name="radioListSettings">RadioListSettings to create XML from.</param>
        /// <param name="radioListSettingsXml">XML to populate.</param>
        protected override void createXml(
            RadioListSettings radioListSettings,
            XElement radioListSettingsXml)
        {
            // Orientation is always written by name, with no default passed.
            radioListSettingsXml.SetValue(RadioListSettingsXml.Orientation,
                radioListSettings.Orientation.ToString());
            // No Options element is written for an empty list; reading then adds nothing.
            if (radioListSettings.Options.Any())
            {
                XElement options = new XElement(RadioListSettingsXml.Options);
                foreach (var item in radioListSettings.Options)
                {
                    options.Add(_optionsLoader.CreateXml(item));
                }
                radioListSettingsXml.Add(options);
            }
        }
    }
}
