namespace alnevan.galnelio.exceptions
{
    /// <summary>
    /// Why data was refused.
    /// </summary>
    public enum DataStatusCode
    {
        DataSourceParameterIsInvalid
    }
}
