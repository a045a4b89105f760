/*
 * Reply to a batch start with ids, upload URLs and an upload concurrency limit; FileIds starts
 * empty, but FileUploadUrls stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.service
{
    public class StartBatchResult
    {
        public string BatchDomainKey { get; set; }
        public string BatchId { get; set; }
        public List<String> FileIds { get; set; }
        public List<String> FileUploadUrls { get; set; }
        public long MaxConcurrentUploads { get; set; }

        public StartBatchResult()
        {
            FileIds = new List<string>();
        }
    }
}
