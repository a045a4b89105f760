namespace alnevan.galnelio.feature.embeddedworksheet
{
    /// <summary>
    /// The status of a template configuration; a missing or unknown status reads as Active.
    /// </summary>
    public enum TemplateConfigurationStatus
    {
        Active
    }
}
