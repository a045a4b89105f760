/*
 * A calculation node that marks itself as a container by setting NodeType to Container when
 * constructed.
 */
namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationContainerNode : CostMarkupCalculationNode
    {
        public CostMarkupCalculationContainerNode()
        {
            NodeType = CostMarkupCalculationNodeType.Container;
        }
    }
}
