/*
 * Carries one app's contents and revision numbers for a publish call or publish request, with a
 * nullable SourceRevision and a required CurrentRevision.
 */
namespace AppRepository.Client.Model
{
    public class PublishApp
    {
        public string DevGroupName { get; set; }
        public string AppName { get; set; }
        public string Contents { get; set; }
        public long CurrentRevision { get; set; }
        public long? SourceRevision { get; set; }

        /// <summary>
        /// Leaves every property at its default, so the strings are null and CurrentRevision is
        /// zero.
        /// </summary>
        public PublishApp()
        {

        }

        public PublishApp(string devGroupName, string appname, string contents, long currentRevision, long? sourceRevision)
        {
            DevGroupName = devGroupName;
            AppName = appname;
            Contents = contents;
            CurrentRevision = currentRevision;
            SourceRevision = sourceRevision;
        }
    }
}
