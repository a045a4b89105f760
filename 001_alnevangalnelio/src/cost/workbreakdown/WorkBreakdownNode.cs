/*
 * A node of the work breakdown tree with identity, code and label text, a parent link, child nodes
 * and two cost unit dictionaries keyed by string. Nodes are serialized with Json.NET reference
 * handling, so the Parent back link is written as a reference instead of recursing. FindNode
 * searches the node itself and then its descendants.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.cost.loader;
using Newtonsoft.Json;

namespace alnevan.galnelio.cost.workbreakdown
{
    /// <summary>
    /// This is a node of the entire work breakdown structure, holding its cost units
    /// and its child nodes.
    /// </summary>
    [JsonObject(IsReference = true)]
    public class WorkBreakdownNode
    {
        /// <summary>
        /// Leaves Children and both dictionaries null, unlike the other constructor, which creates
        /// them empty.
        /// </summary>
        public WorkBreakdownNode()
        {
        }

        public WorkBreakdownNode(long id,
            WorkBreakdownNode parent = default(WorkBreakdownNode),
            long? parentId = default(long?))
        {
            Id = id;

            Parent = parent;

            // ParentId is set only when given; otherwise it stays 0, and it is not derived from
            // the parent argument.
            if (parentId != null)
            {
                ParentId = (long)parentId;
            }

            Children = new List<WorkBreakdownNode>();
            CostUnits = new Dictionary<string, WorkBreakdownCostUnit>();
            AnalyzedCostUnits = new Dictionary<string, WorkBreakdownCostUnit>();
        }

        public long Id { get; set; }

        public long ParentId { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string LongLabel { get; set; }

        public string ShortLabel { get; set; }

       

        [JsonProperty(IsReference = true)]
        public WorkBreakdownNode Parent { get; set; }

        //children
        public List<WorkBreakdownNode> Children { get; set; }

        public Dictionary<string, WorkBreakdownCostUnit> CostUnits { get; set; }
        public Dictionary<string, WorkBreakdownCostUnit> AnalyzedCostUnits { get; set; }


        public WorkBreakdownNode FindNode(long id)
        {
            if (this.Id == id)
            {
                return this;
            }
           return findNode(id, Children);
        }

        /// <summary>
        /// Depth-first and pre-order: each node is tested before its children, and the first match
        /// wins. For root 1 with children 2 (which has child 4) and 3, FindNode(4) visits 2, then
        /// 4, and never reaches 3; an unmatched id returns null.
        /// </summary>
        private WorkBreakdownNode findNode(long id, IEnumerable<WorkBreakdownNode> nodes)
        {
            if (nodes != null && nodes.Any())
            {
                foreach (WorkBreakdownNode node in nodes)
                {
                    if (node.Id == id)
                    {
                        return node;
                    }

                    if (node != null && (node.Children?.Any() ?? false))
                    {
                        WorkBreakdownNode found = findNode(id, node.Children);

                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }
    }

}
