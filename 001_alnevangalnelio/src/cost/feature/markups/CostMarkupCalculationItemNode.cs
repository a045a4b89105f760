/*
 * Tree node that wraps one item definition at a sequence position and tracks its previous and
 * current computed values.
 */
namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationItemNode : CostMarkupCalculationSequencedItemNode
    {
        public CostMarkupCalculationItemNode(CostMarkupCalculationItemDefinition calculationItemDefinition, int sequence)
            :base(sequence)
        {
            Calculation = calculationItemDefinition;
            NodeType = CostMarkupCalculationNodeType.Calculation;
        }

        public CostMarkupCalculationItemDefinition Calculation { get; private set; }

        public decimal PreviousValue { get; set; }
        public decimal CurrentValue { get; set; }
        /// <summary>
        /// Recomputed on every read; for example, previous 100.00 and current 102.50 give 2.50.
        /// </summary>
        public decimal DeltaValue {  get { return CurrentValue - PreviousValue; } }
    }
}

// eof "CostMarkupCalculationItemNode.cs"
