namespace alnevan.galnelio.hub.definition.visual;

/// <summary>
/// Log is the zero value, so an unset intake type selects log-enabled folders.
/// </summary>
public enum IntakeType
{
    /// <summary>
    /// Indicates that the Destination folder selection should allow selection of eligible folders that are log enabled.
    /// </summary>
    Log,

    /// <summary>
    /// Indicates that the Destination folder selection should allow selection of eligible folders that are file enabled.
    /// </summary>
    File,

    /// <summary>
    /// Indicates that the Destination folder selection should allow selection of eligible folders that are file and log enabled and the files are eligible drawings.
    /// </summary>
    Drawings,

    /// <summary>
    /// Indicates that the form is starting a vertical markup to resulting in a log entry.
    /// </summary>
    FileMarkup,

    /// <summary>
    /// Indicates that user files markup process should allow selection of log entries containing files with vertical markups.
    /// </summary>
    SelectedFilesMarkups,

    /// <summary>
    /// Indicates that a Log entry will be created from an imported 'csv' file
    /// </summary>
    CsvImport,

    /// <summary>
    /// Indicates that user is picking a saved overlay to run.
    /// </summary>
    SavedFileMarkup
}
