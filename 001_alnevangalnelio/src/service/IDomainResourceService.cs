/*
 * Callback-based contract for batch work. Starting a batch delivers a StartBatchResult through a
 * data handler, while cancelling a batch, or a single file upload within it, reports through a
 * plain ResultHandler.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
    public interface IDomainResourceService
    {
        void StartBatchRequest(StartBatchRequest startBatchRequest, DataResultHandler<StartBatchResult> handler);

        void CancelBatch(string batchId, ResultHandler resultHandler);

        void CancelFileUpload(string batchId, string fileId, ResultHandler resultHandler);
    }
}
