/*
 * Body posted to update a publish request: its id plus one app.
 */
using AppRepository.Common;

namespace AppRepository.Client.Model
{
    public class UpdatePublishRequest
    {
        public long PublishRequestId { get; set; }
        public PublishApp App { get; set; }
    }
}
