namespace alnevan.galnelio.hub.definition.visual;

/// <summary>
/// Default is the zero value, so unset versioning behaves as documented for Default.
/// </summary>
public enum ReferencesVersioningMode
{
    /// <summary>
    /// Allows uploading new versions by right-clicking on a file and selecting the option to version a new
    /// file. </summary>
    Default,

    /// <summary>
    /// Prompts to upload a new version of the file when using drag and drop by chekcing if a file or set of files
    /// with the same names already exist in the destination folder and gives an option to version as a new file. 
    /// </summary>
    Disabled,

    /// <summary>
    /// Prompts to upload new version of files on all upload attempts. 
    /// </summary>
    UploadOnly
}
