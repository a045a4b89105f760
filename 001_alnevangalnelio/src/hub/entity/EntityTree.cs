/*
 * Computes a modified flag for every entity reachable from one entity or from a list of entities.
 * It mirrors the entity graph as EntityNode trees and uses the flag dictionary as the visited set
 * too, so an entity that is shared, or reached again through a cycle, is expanded only once.
 * Post-order passes then mark each parent of a flagged node. Because each flag is ORed with its
 * earlier value, a flag can turn true but never back to false.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.entity
{
    public class EntityTree
    {
        private readonly EntityNode _root;
        private readonly Dictionary<EntityData, bool> _allEntities;
        private readonly bool _isZeroAsModified;

        public static Dictionary<EntityData, bool> GetAllModifiedFlags(EntityData entityData)
        {
            var entityTree = new EntityTree(entityData);

            return entityTree.GetModifiedFlags();
        }

        public static Dictionary<EntityData, bool> GetAllModifiedFlags(IEnumerable<EntityData> entityDatas, bool isZeroAsModified = true)
        {
            var entityTree = new EntityTree(entityDatas, isZeroAsModified);

            return entityTree.GetModifiedFlags();
        }

        private EntityTree(EntityData data)
        {
            _isZeroAsModified = true;
            _root = new EntityNode(data, null, null);
            _allEntities = new Dictionary<EntityData, bool>();
            Build(_root);
        }

        private EntityTree(IEnumerable<EntityData> datas, bool isZeroAsModified = true)
        {
            _isZeroAsModified = isZeroAsModified;
            // Placeholder root holding the list items as children; its own entry also appears in
            // the returned flags.
            _root = new EntityNode(new EntityData(), null, null);
            _allEntities = new Dictionary<EntityData, bool>();
            foreach(var data in datas)
            {
                var node = new EntityNode(data, _root, null);
                Build(node);
                _root.AddChild(node);
            }
        }

        private Dictionary<EntityData, bool> GetModifiedFlags()
        {
            PostOrderTraverse(_root);
            // A second pass lets a flag that reached an entity late in the first pass, for example
            // through another node for the same shared entity, reach parents that were visited
            // earlier.
            PostOrderTraverse(_root);
            return _allEntities;
        }

        private void Build(EntityNode current)
        {
            // Set before the children are built, so a cycle back to this entity finds it in the
            // dictionary and stops.
            _allEntities[current.Data] = IsCurrentNodeModified(current);

            current.Data.DumpEntities((childAttribeName, childEntities) =>
            {
                // Each child node carries the name of the attribute it came from.
                current.AddChildren(childEntities.Select((en) => new EntityNode(en, current, childAttribeName)));
                
            }, false);

            foreach (var child in current.Children)
            {
                // An entity already present keeps its node as a leaf here; its children were
                // expanded at its first node.
                if (!_allEntities.ContainsKey(child.Data))
                {
                    Build(child);
                }
            }

            
        }

        private bool IsCurrentNodeModified(EntityNode node)
        {
            // Once true, an entry stays true, so a flag pushed up from a child is not lost when
            // the parent is checked again.
            return _allEntities.ContainsKey(node.Data) && _allEntities[node.Data]
                || node.Data.IsNodeModifiedAndNotDefaulted(_isZeroAsModified);
        }

        private void PostOrderTraverse(EntityNode current)
        {
            if (current == null)
            {
                return;
            }

            foreach (var child in current.Children)
            {
                PostOrderTraverse(child);
            }

            SetNodeIsModified(current);
        }

        private void SetNodeIsModified(EntityNode node)
        {
            _allEntities[node.Data] = IsCurrentNodeModified(node);
            if (_allEntities[node.Data] && node.Parent != null)
            {
                _allEntities[node.Parent.Data] = true;
            }
        }
    }
}
