namespace alnevan.galnelio.cost.feature.markups
{
    /// <summary>
    /// A CostMarkupCalculationNode base node type used by various CostMarkupCalculationNode.cs
    /// node components to maintain an internal list of sequenced items.
    /// </summary>
    public class CostMarkupCalculationSequencedItemNode : CostMarkupCalculationNode
    {
        
        /// <summary>
        /// The sequence of this node.
        /// </summary>
        private int _sequence = 0;

        /// <summary>
        /// Sequence is fixed at construction and is the item's position in display order.
        /// </summary>
        public CostMarkupCalculationSequencedItemNode(int sequence)
        {
            this.Sequence = sequence;
        }

        public int Sequence
        {
            get
            {
                return _sequence;
            }
            private set
            {
                _sequence = value;
            }
        }
    }
}
