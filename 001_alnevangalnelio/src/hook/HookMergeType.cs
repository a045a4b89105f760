namespace alnevan.galnelio.hook
{
    /// <summary>
    /// How a hook is merged with the hooks of the same name.
    /// </summary>
    public enum HookMergeType
    {
        Default
    }
}
