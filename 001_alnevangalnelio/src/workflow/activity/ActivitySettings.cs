namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Base class for activity settings.
    /// </summary>
    public abstract class ActivitySettings
    { }
}
