/*
 * Design manager file actions: revise, version, each upload-batch stage and text extraction.
 */
namespace alnevan.galnelio.hub.file
{
    public enum DesignManagerAction
    {
        Default,
        Revise,
        Version,
        CreateUploadBatch,
        ProcessUploadBatch,
        ResolveBatch,
        PublishBatch,
        SubmitBatch,
        QAAcceptBatch,
        AutoIncrementRevisionNumber,
        ExtractText,
    }
}
