/*
 * Maps PortableViewTemplateSelectorControlSettings to and from a single XML element through
 * LoaderBase, which is given the element name in the constructor and calls the two overrides.
 * createFromXml copies three strings and three booleans from the element into an existing settings
 * object. createXml writes the same six values back under the same constant names, so the two
 * methods change together.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Passes one name for both LoaderBase constructor arguments, like the other settings loaders
    /// in this namespace, whereas PanelLoader passes distinct Panel and Panels names.
    /// </summary>
    public class PortableViewTemplateSelectorControlSettingsLoader :
        LoaderBase<PortableViewTemplateSelectorControlSettings>
    {
        /// <summary>
        /// Default constructor.  Will call the base class with the
        /// correct XML element names:
        ///
        /// PortableViewTemplateSelectorSettings
        /// PortableViewTemplateSelectorSettings
        /// </summary>
        public PortableViewTemplateSelectorControlSettingsLoader()
            : base(PortableViewTemplateSelectorControlSettingsXml.PortableViewTemplateSelectorSettings,
                PortableViewTemplateSelectorControlSettingsXml.PortableViewTemplateSelectorSettings)
        { }

        /// <summary>
        /// Creates the fields within the settings from the XML element.
        /// </summary>
        /// <param name="appResourceXml">XML to generate the settings from.</param>
        /// <param name="settings">Setting to populate.</param>
        protected override void createFromXml(
            XElement appResourceXml, PortableViewTemplateSelectorControlSettings settings)
        {
            // Each value is looked up by its own constant name, and the settings object passed in
            // is filled in place, so nothing is returned.
            settings.AppName = appResourceXml.GetString(PortableViewTemplateSelectorControlSettingsXml.AppName);
            settings.PortableViewLabel = appResourceXml.GetString(PortableViewTemplateSelectorControlSettingsXml.PortableViewLabel);
            settings.PortableViewName = appResourceXml.GetString(PortableViewTemplateSelectorControlSettingsXml.PortableViewName);
            settings.ShowLabel = appResourceXml.GetBool(PortableViewTemplateSelectorControlSettingsXml.ShowLabel);
            settings.ReadOnly = appResourceXml.GetBool(PortableViewTemplateSelectorControlSettingsXml.ReadOnly);
            // HideForSingleTemplate is the only read here with an extra argument, true, and
            // createXml passes the same true to SetValue, so a change to it belongs on both sides.
            settings.HideForSingleTemplate = appResourceXml.GetBool(PortableViewTemplateSelectorControlSettingsXml.HideForSingleTemplate, true);
        }
        /// <summary>
        /// Creates the settings XML from the settings.
        /// </summary>
        /// <param name="settings">Settings to create XML from.</param>
        /// <param name="appResourceXml">XML to populate.</param>
        protected override void createXml(
            PortableViewTemplateSelectorControlSettings settings,
            XElement appResourceXml)
        {
            // Writes the six values under the same names createFromXml reads, into the element
            // passed in.
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.AppName, settings.AppName);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.PortableViewLabel, settings.PortableViewLabel);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.PortableViewName, settings.PortableViewName);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.ShowLabel, settings.ShowLabel);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.ReadOnly, settings.ReadOnly);
            appResourceXml.SetValue(PortableViewTemplateSelectorControlSettingsXml.HideForSingleTemplate, settings.HideForSingleTemplate, true);
        }
    }

    /// <summary>
    /// XML names shared by both methods; renaming a constant changes what is written and what is
    /// looked for on read, so XML saved under the old name would no longer match.
    /// </summary>
    public class PortableViewTemplateSelectorControlSettingsXml
    {
        /// <summary>
        /// Used as both LoaderBase constructor arguments.
        /// </summary>
        public const string PortableViewTemplateSelectorSettings = "PortableViewTemplateSelectorSettings";
        public const string AppName = "AppName";
        public const string PortableViewName = "PortableViewName";
        public const string PortableViewLabel = "PortableViewLabel";
        public const string ShowLabel = "ShowLabel";
        public const string ReadOnly = "ReadOnly";
        public const string HideForSingleTemplate = "HideForSingleTemplate";
    }
}
