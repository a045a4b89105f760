/*
 * Reads and writes FileSettings, whose only value is the Filter string, on an element named by
 * FileSettingsXml.File. The same name fills both constructor arguments, and the base
 * implementation is not called.
 */
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader;

public class FileSettingsLoader : LoaderBase<FileSettings>
{
    /// <summary>
    /// FileSettingsLoader constructor.
    /// </summary>
    public FileSettingsLoader() : base(FileSettingsXml.File, FileSettingsXml.File) { }

    protected override void createFromXml(XElement fileSettingsXml, FileSettings fileSettings)
    {
        fileSettings.Filter = fileSettingsXml.GetString("Filter");
    }

    protected override void createXml(FileSettings fileSettings, XElement fileSettingsXml)
    {
        fileSettingsXml.SetValue("Filter", fileSettings.Filter);
    }
}
