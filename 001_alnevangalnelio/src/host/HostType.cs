namespace alnevan.galnelio.host
{
    /// <summary>
    /// The kind of program that hosts the client.
    /// </summary>
    public enum HostType
    {
        WPF,
        WinUI
    }
}
