namespace alnevan.galnelio.hostservicelog
{
    /// <summary>
    /// The commands of the host service log feature.
    /// </summary>
    public enum HostServiceLogCommand
    {
        Update
    }
}
