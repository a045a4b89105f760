namespace alnevan.galnelio.file
{
    /// <summary>
    /// The host program a set of markup was made in.
    /// </summary>
    public enum HostMarkupSource
    {
        Desktop
    }
}
