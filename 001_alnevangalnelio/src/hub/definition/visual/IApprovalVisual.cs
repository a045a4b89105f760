/*
 * Each setter returns IApprovalVisual, so DocumentEntityId, DocumentPartitionId, AddDocument and
 * Approval calls can be chained in one expression.
 */
namespace alnevan.galnelio.hub.definition.visual;

using alnevan.galnelio.hub.definition.approval;

public interface IApprovalVisual
{
    IApprovalVisual DocumentEntityId(long documentEntityId);

    IApprovalVisual DocumentPartitionId(long documentPartitionId);

    IApprovalVisual AddDocument(ApprovalDocument document);

    IApprovalVisual Approval(Approval approval);
}
