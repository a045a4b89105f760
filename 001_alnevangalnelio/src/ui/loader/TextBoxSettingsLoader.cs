/*
 * Reads and writes the two text box options, CloakCharacters and InputType, as enum values. Each
 * uses its own Default member as the fallback on reading.
 */
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class TextBoxSettingsLoader : LoaderBase<TextBoxSettings>
    {

        public TextBoxSettingsLoader()
            : base(nameof(TextBoxSettings), nameof(TextBoxSettings))
        {
        }

        protected override void createFromXml(XElement textBoxSettingsXml, TextBoxSettings textBoxSettings)
        {
            textBoxSettings.CloakCharacters = textBoxSettingsXml.GetEnum(nameof(TextBoxSettings.CloakCharacters), BooleanType.Default);
            textBoxSettings.InputType = textBoxSettingsXml.GetEnum(nameof(TextBoxSettings.InputType), TextInputType.Default);
        }

        protected override void createXml(TextBoxSettings textBoxSettings, XElement textBoxSettingsXml)
        {

            // Both values are written as enum member names, with the Default member's name as the
            // default argument. This matches the fallback createFromXml uses for each.
            textBoxSettingsXml.SetValue(nameof(TextBoxSettings.CloakCharacters), textBoxSettings.CloakCharacters.ToString(), BooleanType.Default.ToString());
            textBoxSettingsXml.SetValue(nameof(TextBoxSettings.InputType), textBoxSettings.InputType.ToString(), TextInputType.Default.ToString());
        }
    }
}
