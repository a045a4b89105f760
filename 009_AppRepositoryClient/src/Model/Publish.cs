/*
 * Body posted by the client's Publish call; Apps starts empty and is filled from the caller's list
 * with AddRange.
 */
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class Publish
    {
        public string DevGroupName { get; set; }
        public long? ProjectId { get; set; }
        public string Comment { get; set; }
        public List<PublishApp> Apps { get; set; }

        public Publish()
        {
            Apps = new List<PublishApp>();
        }
    }
}
