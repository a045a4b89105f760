namespace alnevan.galnelio.storage
{
    /// <summary>
    /// The result of the security scan of a stored file.
    /// </summary>
    public enum SecurityScanStatus
    {
        Failed
    }
}
