/*
 * Container node tagged with the IterativeContainer node type; it adds no other behaviour.
 */
namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationIterativeContainerNode : CostMarkupCalculationContainerNode
    {
        public CostMarkupCalculationIterativeContainerNode()
        {
            NodeType = CostMarkupCalculationNodeType.IterativeContainer;
        }
    }
}
