/*
 * Holds the template together with a root container node that CostMarkupCalculationProcessor
 * fills, and answers lookups over that structure. FindNodeByCalculationId first searches the item
 * nodes from the root and then each iterative container. HasIterativeCalculations tells whether
 * any iterative container holds item nodes, which the processor uses to decide whether to run its
 * iteration checks.
 */
using System.Linq;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationTree
    {
        /// <summary>
        /// The template that this tree uses to build the markup tree from.
        /// </summary>
        public CostMarkupCalculationTemplate Template { get; private set; }
        /// <summary>
        /// The root container node of the calculation tree.
        /// </summary>
        public CostMarkupCalculationContainerNode Root { get; private set; }

        public CostMarkupCalculationTree(CostMarkupCalculationTemplate template)
        {
            this.Template = template;
            // The root starts empty; nodes are added only by the code that builds the tree.
            this.Root = new CostMarkupCalculationContainerNode();
        }

        /// <summary>
        /// Gets the CostMarkupCalculationItemNode with the associated CostMarkupCalculationItemDefinition defined with
        /// the specified CostMarkupCalculationItemDefinition.EntityId() value.
        /// </summary>
        /// <param name="id">The CostMarkupCalculationItemDefinition.EntityId() for the desired CostMarkupCalculationItemNode.</param>
        /// <returns>CostMarkupCalculationItemNode</returns>
        public CostMarkupCalculationItemNode FindNodeByCalculationId(long id)
        {
            // Skips nodes that have no Calculation and compares EntityId, where -1 marks a
            // definition with no source entity; the first match wins.
            var node = this.Root.GetNodes<CostMarkupCalculationItemNode>(false).FirstOrDefault(
                n =>
                {
                    var calculation = n.Calculation;
                    if (calculation == null)
                    {
                        return false;
                    }
                    return calculation.EntityId() == id;
                });
            // Iterative containers are searched only when the root search found nothing, and the
            // first match among them is returned.
            if (node == null)
            {
                var conts = this.Root.GetContainerNodes<CostMarkupCalculationIterativeContainerNode>(false);
                if (conts != null && conts.Any())
                {
                    foreach (var cont in conts)
                    {
                        node = cont.GetNodes<CostMarkupCalculationItemNode>(false).FirstOrDefault(
                            n =>
                            {
                                var calculation = n.Calculation;
                                if (calculation == null)
                                {
                                    return false;
                                }
                                return calculation.EntityId() == id;
                            });
                        if (node != null)
                        {
                            return node;
                        }
                    }
                }
            } else
            {
                return node;
            }
            // Reached when no node in the root or in any iterative container matches the id.
            return null;
        }

        /// <summary>
        /// Returns false when there is no iterative container or when every iterative container
        /// holds no item nodes.
        /// </summary>
        public bool HasIterativeCalculations()
        {
            var icc = this.Root.GetContainerNodes<CostMarkupCalculationIterativeContainerNode>(false);
            if (icc != null && icc.Any())
            {
                foreach (var ic in icc)
                {
                    var ics = ic.GetNodes<CostMarkupCalculationItemNode>(false);
                    if (ics.Any())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
