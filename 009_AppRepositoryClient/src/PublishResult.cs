/*
 * Result shape holding whether a publish happened and the current revision id.
 */
namespace AppRepository.Client
{
    public class PublishResult
    {
        public bool Published { get; set; }
        public long CurrentRevisionId { get; set; }

        public PublishResult()
        {

        }
    }
}
