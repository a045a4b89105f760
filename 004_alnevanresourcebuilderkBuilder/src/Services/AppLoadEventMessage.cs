/*
 * Carries a notice that an App was loaded or unloaded, as told by Type.
 */
namespace alnevan.resourcebuilder.kBuilder.Services
{
    public sealed class AppLoadEventMessage
    {
        public enum AppLoadEventType
        {
            Loaded,
            Unloaded
        }

        public AppLoadEventType Type { get; set; }
        public alnevan.galnelio.app.App App { get; set; }
    }
}
