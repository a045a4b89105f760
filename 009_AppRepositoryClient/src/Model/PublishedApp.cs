/*
 * Describes one app returned by a publish, with its dev group, revision and optional source
 * revision.
 */
namespace AppRepository.Client.Model
{
    public class PublishedApp
    {
        public string DevGroup { get; set; }
        public string AppName { get; set; }
        public long RevisionId { get; set; }
        public long? SourceRevisionId { get; set; }

        public PublishedApp()
        { }
    }
}
