/*
 * Names for the file settings element and its Filter value.
 */
namespace alnevan.galnelio.ui.loader;

public class FileSettingsXml
{
    public const string File        = "File";
    public const string Filter      = "Filter";
}
