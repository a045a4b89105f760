namespace alnevan.galnelio.guard
{
    /// <summary>
    /// The operation a guard watches.
    /// </summary>
    public enum GuardOperation
    {
        Update
    }
}
