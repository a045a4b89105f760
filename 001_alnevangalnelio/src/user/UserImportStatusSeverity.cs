namespace alnevan.galnelio.user
{
    /// <summary>
    /// How severe the import status of a user contact is.
    /// </summary>
    public enum UserImportStatusSeverity
    {
        Default
    }
}
