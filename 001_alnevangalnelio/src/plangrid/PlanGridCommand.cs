/*
 * Sync commands: get settings, save settings, or sync now.
 */
namespace alnevan.galnelio.plangrid
{
    public enum PlanGridCommand
    {
        GetSettings,
        SaveSettings,
        SyncNow
    }
}
