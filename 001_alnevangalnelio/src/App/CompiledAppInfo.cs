/*
 * Carries two strings, an app definition and its revisions, as plain settable properties with no
 * checks.
 */
namespace alnevan.galnelio.app
{
    public sealed class CompiledAppInfo
    {
        public string AppDef
        {
            get;
            set;
        }
        public string Revisions
        {
            get;
            set;
        }
    }
}
