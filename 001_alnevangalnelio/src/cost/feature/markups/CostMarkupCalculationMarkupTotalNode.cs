/*
 * Item node that differs only by type; NodeType stays Calculation, so only OfType lookups tell it
 * apart.
 */
namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationMarkupTotalNode : CostMarkupCalculationItemNode
    {
        public CostMarkupCalculationMarkupTotalNode(CostMarkupCalculationItemDefinition calculation, int sequence)
            : base(calculation, sequence)
        {

        }
    }
}
