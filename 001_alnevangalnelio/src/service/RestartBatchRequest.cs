/*
 * Batch start request that also carries the BatchId of an existing batch.
 */
using System;

namespace alnevan.galnelio.service
{
    public class RestartBatchRequest : StartBatchRequest
    {
        public String BatchId { get; set; }

        public RestartBatchRequest()
        {
        }
    }
}
