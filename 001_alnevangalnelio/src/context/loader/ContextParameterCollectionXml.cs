/*
 * Names for context parameters: the collection and item names, then six per-parameter names whose
 * values equal their member names.
 */
namespace alnevan.galnelio.context.loader
{
  public static class ContextParameterCollectionXml
  {
    public const string ContextParameters = "ContextParameters";
    public const string ContextParameter = "ContextParameter";
    public const string AppName = "AppName";
    public const string ViewName = "ViewName";
    public const string DomainPartitionId = "DomainPartitionId";
    public const string PartitionId = "PartitionId";
    public const string EntityFlowInstance = "EntityFlowInstance";
    public const string IsHostedPartition = "IsHostedPartition";
  }
}
