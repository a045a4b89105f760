namespace alnevan.galnelio.file
{
    /// <summary>
    /// The commands of the domain file feature; the command name is the feature and the member joined by '.'.
    /// </summary>
    public enum DomainFileCommand
    {
        CreateFileFromGuid,
        GetFileItem,
        GetMarkup,
        GetUserFile,
        RenameFile,
        RenameFolder
    }
}
