/*
 * Item node kind for a document total; it hands its definition and sequence unchanged to the base
 * item node.
 */
namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationDocumentTotalNode : CostMarkupCalculationItemNode
    {
        public CostMarkupCalculationDocumentTotalNode(CostMarkupCalculationItemDefinition calculation, int sequence) : base(calculation, sequence)
        {
        }
    }



}
