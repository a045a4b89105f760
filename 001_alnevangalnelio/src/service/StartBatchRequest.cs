/*
 * Request to start an upload batch; Files starts empty, and FileCount is set separately rather
 * than derived from it.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class StartBatchRequest
    {
        public long FileCount { get; set; }
        public List<string> Files { get; set; }

        public StartBatchRequest()
        {
            Files = new List<string>();
        }
    }
}
