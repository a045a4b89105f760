namespace alnevan.galnelio.cost.feature.markups
{
    /// <summary>
    /// A CostMarkupCalculationNode base node container type used by the CostMarkupCalculationNode.cs
    /// totals node types to maintain an internal list of all total items.
    /// Only CostMarkupCalculationNode totals calculations of the type CostMarkupCalculationNodeType.DocumentTotal 
    /// and CostMarkupCalculationNodeType.MarkupTotal should be added directly to this container node type.
    /// </summary>
    public class CostMarkupCalculationTotalContainerNode : CostMarkupCalculationContainerNode
    {
        public CostMarkupCalculationTotalContainerNode()
        {
            this.NodeType = CostMarkupCalculationNodeType.TotalContainer;
        }
    }
}
