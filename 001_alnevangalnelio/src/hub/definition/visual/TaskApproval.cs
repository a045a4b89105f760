/*
 * Describes a task approval visual that points at a document by entity and partition id, can carry
 * an Approval, and lists approval documents, all kept in its property store. The Approval and the
 * document collection are cached in fields that their writers set and onPropertiesSet rebuilds
 * from nested properties. The explicit IApprovalVisual members forward to the public fluent
 * methods, so the interface drives the same state.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(false)]
public class TaskApproval : Visual<TaskApproval>, IApprovalVisual
{
    #region Names
    protected static class Names
    {
        public const string TaskApproval = nameof(TaskApproval);

        public const string Approval = nameof(Approval);
        public const string Documents = nameof(Documents);

        public const string DocumentEntityId = nameof(DocumentEntityId);
        public const string DocumentPartitionId = nameof(DocumentPartitionId);
    }
    #endregion

    public long? DocumentEntityId()
    {
        // Can be null when no id is stored; the setter takes a plain long.
        return Properties.LongOrDefault(Names.DocumentEntityId);
    }

    public TaskApproval DocumentEntityId(long documentEntityId)
    {
        Properties.Long(Names.DocumentEntityId, documentEntityId);
        return this;
    }

    public long? DocumentPartitionId()
    {
        return Properties.LongOrDefault(Names.DocumentPartitionId);
    }

    public TaskApproval DocumentPartitionId(long documentPartitionId)
    {
        Properties.Long(Names.DocumentPartitionId, documentPartitionId);
        return this;
    }

    /// <summary>
    /// Cached wrapper over the nested Approval properties, kept in step by the setter and by
    /// onPropertiesSet.
    /// </summary>
    protected Approval? _approval;

    public Approval? Approval()
    {
        return _approval;
    }

    public TaskApproval Approval(Approval? approval)
    {
        // Stores the nested properties and caches the wrapper together, so the store and the field
        // refer to the same approval. Null stores null and clears the cache.
        Properties.Properties(Names.Approval, approval?.Properties);
        _approval = approval;
        return this;
    }

    protected ApprovalDocumentCollection? _documents;
    
    public TaskApproval AddDocument(ApprovalDocument document)
    {
        // Creates the Documents store on the first add; later adds append to it.
        createDocuments();

        _documents!.Add(document);

        return this;
    }



    void createDocuments()
    {
        if (_documents == null)
            _documents = new ApprovalDocumentCollection(Properties.New(Names.Documents));
    }

    public TaskApproval RemoveDocument(ApprovalDocument document)
    {
        // Does nothing when no document was ever added.
        if (_documents != null)
            _documents.Remove(document);

        return this;
    }
    
    public IOrdered<ApprovalDocument> Documents()
    {
        // Returns the shared empty list without creating the store.
        return _documents ?? OrderedHelper<ApprovalDocument>.Empty;
    }

    public override string Type => Names.TaskApproval;

    public TaskApproval() : base(Names.TaskApproval)
    {
    }

    public TaskApproval(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Rebuilds the approval and document wrappers from the loaded store; absent ones stay null.
    /// </summary>
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        var approvalPropertyCollection = Properties.Properties(Names.Approval);
        if (approvalPropertyCollection != null)
            _approval = new Approval(approvalPropertyCollection);

        var documentsPropertyCollection = Properties.Properties(Names.Documents);
        if (documentsPropertyCollection != null)
            _documents = new ApprovalDocumentCollection(documentsPropertyCollection);
    }

    /// <summary>
    /// Each explicit interface member returns this instance typed as IApprovalVisual, so calls can
    /// be chained through the interface.
    /// </summary>
    IApprovalVisual IApprovalVisual.DocumentEntityId(long documentEntityId)
    {
        return DocumentEntityId(documentEntityId);
    }

    IApprovalVisual IApprovalVisual.DocumentPartitionId(long documentPartitionId)
    {
        return DocumentPartitionId(documentPartitionId);
    }

    IApprovalVisual IApprovalVisual.AddDocument(ApprovalDocument document)
    {
        return AddDocument(document);
    }

    IApprovalVisual IApprovalVisual.Approval(Approval approval)
    {
        return Approval(approval);
    }
}
