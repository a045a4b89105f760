namespace alnevan.galnelio.feature.embeddedworksheet
{
    /// <summary>
    /// The type of an embedded worksheet.
    /// </summary>
    public enum WorksheetType
    {
        Default
    }
}
