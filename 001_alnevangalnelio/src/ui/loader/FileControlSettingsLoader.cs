/*
 * Maps FileControlSettings, a flat set of bool, BooleanType and text options, to and from one XML
 * element. Each setting is read with GetBool, GetEnum or GetString and written back with SetValue
 * under the same name. There are no child loaders or nested elements, and neither override calls
 * the base implementation.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader;

using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

/// <summary>
/// The same FileSettings name is passed for both constructor arguments. Other loaders fill these
/// with a singular and a plural name, such as Column and Columns.
/// </summary>
public class FileControlSettingsLoader : LoaderBase<FileControlSettings>
{
    /// <summary>
    /// FileControlSettingsLoader constructor.
    /// </summary>
    public FileControlSettingsLoader() : base(FileControlSettingsXml.FileSettings, FileControlSettingsXml.FileSettings) { }

    protected override void createFromXml(XElement fileControlSettingsXml, FileControlSettings fileControlSettings)
    {
        fileControlSettings.ShowHistory = fileControlSettingsXml.GetBool("ShowHistory");
        // ShowContributor, ShowUploaded, CanSelectEntities and CanMarkup fall back to true when
        // read. The other booleans are read with no explicit fallback.
        fileControlSettings.ShowContributor = fileControlSettingsXml.GetBool("ShowContributor", true);
        fileControlSettings.ShowUploaded = fileControlSettingsXml.GetBool("ShowUploaded", true);
        // CanDeleteCurrent and CanMarkupExtract are BooleanType values rather than bool, and fall
        // back to BooleanType.Default.
        fileControlSettings.CanDeleteCurrent = fileControlSettingsXml.GetEnum<BooleanType>("CanDeleteCurrent", BooleanType.Default);
        fileControlSettings.CanAddFiles = fileControlSettingsXml.GetBool("CanAddFiles");
        fileControlSettings.CanSelectEntities = fileControlSettingsXml.GetBool("CanSelectEntities", true);
        fileControlSettings.ShowFileNameInVersion = fileControlSettingsXml.GetBool("ShowFileNameInVersion");
        fileControlSettings.CanSaveFiles = fileControlSettingsXml.GetBool("CanSaveFiles");
        fileControlSettings.ShowMarkup = fileControlSettingsXml.GetBool("ShowMarkup");
        fileControlSettings.CanDelete = fileControlSettingsXml.GetBool("CanDelete");
        fileControlSettings.CanMarkup = fileControlSettingsXml.GetBool("CanMarkup", true);
        fileControlSettings.CanOpenFiles = fileControlSettingsXml.GetBool("CanOpenFiles");
        fileControlSettings.ShowAlnevanDocuments = fileControlSettingsXml.GetBool("ShowAlnevanDocuments");
        fileControlSettings.CanMarkupExtract = fileControlSettingsXml.GetEnum<BooleanType>("CanMarkupExtract", BooleanType.Default);
        fileControlSettings.MarkupExtractLabel = fileControlSettingsXml.GetString("MarkupExtractLabel");
    }

    protected override void createXml(FileControlSettings fileControlSettings, XElement fileControlSettingsXml)
    {
        // The third argument on each boolean mirrors the read side. It is true for the four
        // settings that read as true and false for the rest, so both methods use the same default.
        fileControlSettingsXml.SetValue("ShowHistory", fileControlSettings.ShowHistory, false);
        fileControlSettingsXml.SetValue("ShowContributor", fileControlSettings.ShowContributor, true);
        fileControlSettingsXml.SetValue("ShowUploaded", fileControlSettings.ShowUploaded, true);
        fileControlSettingsXml.SetValue("CanDeleteCurrent", fileControlSettings.CanDeleteCurrent);
        fileControlSettingsXml.SetValue("CanAddFiles", fileControlSettings.CanAddFiles, false);
        fileControlSettingsXml.SetValue("CanSelectEntities", fileControlSettings.CanSelectEntities, true);
        fileControlSettingsXml.SetValue("ShowFileNameInVersion", fileControlSettings.ShowFileNameInVersion, false);
        fileControlSettingsXml.SetValue("CanSaveFiles", fileControlSettings.CanSaveFiles, false);
        fileControlSettingsXml.SetValue("ShowMarkup", fileControlSettings.ShowMarkup, false);
        fileControlSettingsXml.SetValue("CanDelete", fileControlSettings.CanDelete, false);
        fileControlSettingsXml.SetValue("CanMarkup", fileControlSettings.CanMarkup, true);
        fileControlSettingsXml.SetValue("CanOpenFiles", fileControlSettings.CanOpenFiles, false);
        fileControlSettingsXml.SetValue("ShowAlnevanDocuments", fileControlSettings.ShowAlnevanDocuments, false);
        fileControlSettingsXml.SetValue("CanMarkupExtract", fileControlSettings.CanMarkupExtract, BooleanType.Default);
        // MarkupExtractLabel is the only text value, and it is written with no default argument.
        fileControlSettingsXml.SetValue("MarkupExtractLabel", fileControlSettings.MarkupExtractLabel);
    }
}
