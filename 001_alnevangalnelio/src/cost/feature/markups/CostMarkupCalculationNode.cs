/*
 * Base of the markup calculation tree. Each node keeps two child lists, ordinary nodes and
 * container nodes, and adding to either list sets the child's ParentNode to this node. Lookups
 * filter these lists by type with OfType. The recursive forms descend only through container
 * nodes, so children of ordinary nodes are never searched.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationNode
    {
        /// <summary>
        /// Container children, the only path the recursive lookups follow.
        /// </summary>
        protected List<CostMarkupCalculationContainerNode> _containerNodes;
        /// <summary>
        /// Ordinary children, returned by GetNodes and GetFirstNode but never descended into.
        /// </summary>
        protected List<CostMarkupCalculationNode> _nodes;

        public CostMarkupCalculationNode()
        {
            _nodes = new List<CostMarkupCalculationNode>();
            _containerNodes = new List<CostMarkupCalculationContainerNode>();
        }

        /// <summary>
        /// Set by subclasses, such as the item and iterative container nodes, in their
        /// constructors.
        /// </summary>
        public CostMarkupCalculationNodeType NodeType { get; protected set; }
        public CostMarkupCalculationNode ParentNode {  get; protected set; }

        /// <summary>
        /// Sets the parent and appends; the node is not taken out of any list it was added to
        /// before.
        /// </summary>
        public CostMarkupCalculationNode AddNode(CostMarkupCalculationNode node)
        {
            node.ParentNode = this;
            _nodes.Add(node);
            return node;
        }

        public IEnumerable<CostMarkupCalculationNode> Nodes { get { return _nodes; } }

        public CostMarkupCalculationContainerNode AddContainerNode(CostMarkupCalculationContainerNode node)
        {
            node.ParentNode = this;
            _containerNodes.Add(node);
            return node;
        }

        public IEnumerable<CostMarkupCalculationContainerNode> ContainerNodes { get { return _containerNodes; } }

        public bool HasContainerNodes()
        {
            return _containerNodes.Any();
        }

        /// <summary>
        /// True when at least one container of type T is found, searching below the direct children
        /// only when recursive is true.
        /// </summary>
        public bool HasContainerNodes<T>(bool recursive = false)
        {
            var containerNodes = GetContainerNodes<T>(recursive);
            return containerNodes != null && containerNodes.Any();
        }

        // brute force depth-first on the OfType look-up
        public virtual IEnumerable<T> GetContainerNodes<T>(bool recursive = false)
        {
            // Results come in this order: this node's matching containers first, then, for each
            // container in insertion order, its own matches followed by deeper ones.
            var result = _containerNodes.OfType<T>().ToList();

            if (recursive)
            {
                foreach (var containerNode in _containerNodes)
                {
                    var childResults = containerNode.GetContainerNodes<T>(recursive).ToList();
                    if (childResults != null && childResults.Any())
                    {
                        result.AddRange(childResults);
                    }
                }
            }

            return result;
        }

        // find the first result
        public virtual T GetFirstContainerNode<T>()
        {
            // Searches direct container children only and returns default(T), null for reference
            // types, when none match.
            return _containerNodes.OfType<T>().FirstOrDefault();
        }

        // same deal on non container nodes
        public virtual T GetFirstNode<T>()
        {
            // Searches direct ordinary children only.
            return _nodes.OfType<T>().FirstOrDefault();
        }

        // same deal on non container nodes
        public virtual IEnumerable<T> GetNodes<T>(bool recursive = false)
        {
            // With recursive set, this appends each container's ordinary nodes and those found
            // below it; nodes placed under ordinary nodes are not reached.
            var result = _nodes.OfType<T>().ToList();

            if (recursive)
            {
                foreach (var containerNode in _containerNodes)
                {
                    var childResults = containerNode.GetNodes<T>(recursive).ToList();
                    if (childResults != null && childResults.Any())
                    {
                        result.AddRange(childResults);
                    }
                }
            }

            return result;
        }
    }
}

// eof "CostMarkupCalculationNode.cs"
