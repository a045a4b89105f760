namespace alnevan.galnelio.hook
{
    /// <summary>
    /// The kind of a host hook.
    /// </summary>
    public enum HostHookType
    {
        Default
    }
}
