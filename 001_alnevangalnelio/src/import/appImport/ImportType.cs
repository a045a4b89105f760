namespace alnevan.galnelio.import.appImport
{
    /// <summary>Specify the file type of data using for imports.</summary>
    public enum ImportType
    {
        /// <summary>No Specification Flag.</summary>
        None,

        /// <summary>Comma Separated Value file type.</summary>
        Csv
    }
}
