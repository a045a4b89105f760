namespace alnevan.galnelio.utility
{
    /// <summary>
    /// The hash algorithm of a stored password; 0 means none.
    /// </summary>
    public enum HashAlgorithm
    {
        None = 0,
        MD5 = 1,
        SHA256 = 2
    }
}
