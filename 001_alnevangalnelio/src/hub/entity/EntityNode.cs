/*
 * Tree node that wraps one EntityData together with an optional name and parent. The child list is
 * created on first add, and Children returns an empty sequence until then, so callers never see
 * null.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.entity
{
    public class EntityNode
    {
        private List<EntityNode> _children = null;

        public string Name { get; private set; }
        public EntityData Data { get; private set; }
        public EntityNode Parent { get; private set; }
        public IEnumerable<EntityNode> Children => _children ?? Enumerable.Empty<EntityNode>();

        public EntityNode(EntityData data, EntityNode parent = null, string name = null)
        {
            Data = data;
            Name = name;
            Parent = parent;
        }

        public void AddChildren(IEnumerable<EntityNode> children)
        {
            // A null or empty input returns early, so no list is allocated.
            if (children == null || !children.Any())
            {
                return;
            }

            if (_children == null)
            {
                _children = new List<EntityNode>();
            }
            _children.AddRange(children);
        }

        public void AddChild(EntityNode child)
        {
            if (_children == null)
            {
                _children = new List<EntityNode>();
            }
            _children.Add(child);
        }
    }
}
