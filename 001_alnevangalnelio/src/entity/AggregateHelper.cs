/*
 * Recomputes upward aggregates. For each configured aggregate, it picks entities of that
 * definition that changed, or whose parent chain holds a change, and climbs from each one to its
 * topmost parent. It then walks down a parent-to-children map and writes, on each parent that has
 * children, the Min, Max, Average or Sum of one child attribute. The Calculate methods turn a list
 * of children into a value for one data type. ProcessUpAggregates drives the private helpers and
 * returns the ids of every parent it visited that had children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.entity
{
    public static class AggregateHelper
    {
        /// <summary>
        /// Only Min and Max yield a date. Average, Sum or any other type returns null, and so does
        /// a list in which no entity has a value for the attribute. Entities without a value are
        /// dropped before comparing, not treated as a default date.
        /// </summary>
        public static DateTime? CalculateDateTimeValue(AggregateType type, string attrName, IEnumerable<EntityData> entities)
        {
            DateTime? value = null;
            var filteredEntities = entities.Where(e => !e.IsEmpty(attrName));
            if (filteredEntities.Any() == true)
            {
                switch (type)
                {
                    case AggregateType.Min:
                        value = filteredEntities.Min(e => e.Date(attrName));
                        break;
                    case AggregateType.Max:
                        value = filteredEntities.Max(e => e.Date(attrName));
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Missing values count as 0 through DecimalOrDefault, so they take part: for values 3,
        /// none and 5, Average gives 8/3 ≈ 2.667 rather than 4, and Min gives 0. Any other
        /// AggregateType leaves 0. On an empty sequence, Average, Min and Max throw
        /// InvalidOperationException while Sum returns 0; processUpAggregate calls only with a
        /// non-empty list.
        /// </summary>
        public static decimal CalculateDecimalValue(AggregateType type, string attrName, IEnumerable<EntityData> entities)
        {
            decimal value = 0;
            switch (type)
            {
                case AggregateType.Average:
                    value = entities.Average(e => e.DecimalOrDefault(attrName, 0));
                    break;
                case AggregateType.Max:
                    value = entities.Max(e => e.DecimalOrDefault(attrName, 0));
                    break;
                case AggregateType.Min:
                    value = entities.Min(e => e.DecimalOrDefault(attrName, 0));
                    break;
                case AggregateType.Sum:
                    value = entities.Sum(e => e.DecimalOrDefault(attrName, 0));
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same rules as CalculateDecimalValue, reading each child through IntegerOrDefault.
        /// </summary>
        public static long CalculateIntegerValue(AggregateType type, string attrName, IEnumerable<EntityData> entities)
        {
            long value = 0;
            switch (type)
            {
                case AggregateType.Average:
                    // Average is computed as a double and the cast truncates toward zero: children
                    // 1 and 2 give 1.5, stored as 1.
                    value = (long)entities.Average(e => e.IntegerOrDefault(attrName, 0));
                    break;
                case AggregateType.Max:
                    value = entities.Max(e => e.IntegerOrDefault(attrName, 0));
                    break;
                case AggregateType.Min:
                    value = entities.Min(e => e.IntegerOrDefault(attrName, 0));
                    break;
                case AggregateType.Sum:
                    value = entities.Sum(e => e.IntegerOrDefault(attrName, 0));
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same rules as CalculateDecimalValue, reading each child through CurrencyOrDefault.
        /// </summary>
        public static decimal CalculateCurrencyValue(AggregateType type, string attrName, IEnumerable<EntityData> entities)
        {
            decimal value = 0;
            switch (type)
            {
                case AggregateType.Average:
                    value = entities.Average(e => e.CurrencyOrDefault(attrName, 0));
                    break;
                case AggregateType.Max:
                    value = entities.Max(e => e.CurrencyOrDefault(attrName, 0));
                    break;
                case AggregateType.Min:
                    value = entities.Min(e => e.CurrencyOrDefault(attrName, 0));
                    break;
                case AggregateType.Sum:
                    value = entities.Sum(e => e.CurrencyOrDefault(attrName, 0));
                    break;
            }
            return value;
        }

        /// <summary>
        /// Tells whether this entity, or any entity reached by following the path segments from it
        /// one level at a time through Entities, is modified. With parts [A, B] it checks the
        /// entity, then each entity under A, then each of their entities under B. A null entity or
        /// an exhausted path ends that branch with false.
        /// </summary>
        private static bool pathHasModification(EntityData entityData, string[] pathParts)
        {
            if (entityData?.IsModified == true)
            {
                return true;
            }
            
            if (pathParts.Length == 0 || entityData == null)
            {
                return false;
            }
            
            var childEntities = entityData.Entities(pathParts.First());
            if (childEntities == null)
            {
                return false;
            }
            
            // Each step drops the leading segment, so the recursion is no deeper than the path.
            return childEntities.Any(e => pathHasModification(e, pathParts.Skip(1).ToArray()));
        }

        /// <summary>
        /// Siblings that share a root collapse into one set entry, as judged by EntityData
        /// equality, so each root is walked once.
        /// </summary>
        private static HashSet<EntityData> modifiedRoots(IEnumerable<EntityData> modifiedEntities, string parentPath)
        {
            HashSet<EntityData> modifiedRoots = new HashSet<EntityData>();
            foreach (var modifiedEntity in modifiedEntities)
            {
                var modifiedRoot = childToModifiedRoot(modifiedEntity, parentPath);
                modifiedRoots.Add(modifiedRoot);
            }
            return modifiedRoots;
        }

        /// <summary>
        /// Resolves parentPath again from each parent until nothing resolves, following only the
        /// first parent at each step; an entity with no parent is its own root.
        /// </summary>
        private static EntityData childToModifiedRoot(EntityData child, string parentPath)
        {
            var parents = child.ResolveEntities(parentPath);
            if (parents != null && parents.Any()) {
                return childToModifiedRoot(parents.First(), parentPath);
            }

            return child;
        }
        
        /// <summary>
        /// Infos that are not Up, lack an aggregate def or entity def, or have too short a path are
        /// skipped without error; ids from all remaining infos are merged into one set.
        /// </summary>
        public static HashSet<long> ProcessUpAggregates(IEnumerable<EntityData> entities, IEnumerable<AggregateInfo> aggregateInfos)
        {
            HashSet<long> updatedEntityIds = new HashSet<long>();
            
            foreach (var aggregateInfo in aggregateInfos)
            {
                var aggregateDef = aggregateInfo.AggregateDef();
                if (aggregateDef == null || 
                    aggregateDef.Direction() != AggregateDirection.Up ||
                    string.IsNullOrEmpty(aggregateInfo.EntityDef()))
                {
                    continue;
                }
                
                // For "Parent.Total" the parent path is "Parent" and the value goes to attribute
                // "Total" on that parent; for "A.B.Total" the parent path is "A.B".
                var path = aggregateDef.Path()?.Split('.');
                if (path == null || path.Length < 2)
                {
                    continue;
                }
                
                var aggrAttribute = path.Last();
                var parentPathParts = path.Take(path.Length - 1).ToArray();
                var parentPath = string.Join(".", parentPathParts);
                
                // Catches paths such as "Parent." or ".Total", where splitting leaves an empty
                // part.
                if (string.IsNullOrEmpty(aggrAttribute) || string.IsNullOrEmpty(parentPath))
                {
                    continue;
                }
                
                // If neither any entity of this definition nor anything along its parent path
                // changed, this info recomputes nothing.
                var modifiedEntities = entities
                    .Where(e => e.EntityDef() == aggregateInfo.EntityDef() && 
                                (e.IsModified || pathHasModification(e, parentPathParts)))
                    .ToList();
                
                if (!modifiedEntities.Any())
                {
                    continue;
                }
                
                // null entities will compute to a value of 0 in value calculation above,
                // as opposed to entity with no attribute value, which would be skipped entirely
                var emptyEntity = new EntityData();
                
                var aggregateToRoot = modifiedRoots(modifiedEntities, parentPath);
                
                // Groups every entity of the definition, changed or not, under its first resolved
                // parent, so a parent's value is recomputed from all its children. Parentless
                // entities go under the shared emptyEntity key because ToDictionary throws on a
                // null key.
                var parentToChildren = entities
                    .Where(e => e.EntityDef() == aggregateInfo.EntityDef())
                    .GroupBy(e => e.ResolveEntities(parentPath)?.FirstOrDefault() ?? emptyEntity)
                    .ToDictionary(g => g.Key, g => g.ToList());
                
                foreach (var entity in aggregateToRoot)
                {
                    var updatedIds = processUpAggregate(
                        aggregateInfo, 
                        entity, 
                        aggrAttribute,
                        parentToChildren
                    );
                    
                    updatedEntityIds.UnionWith(updatedIds);
                }
            }
            
            return updatedEntityIds;
        }

        /// <summary>
        /// A null entity, one absent from the map, or one without children is a leaf and returns an
        /// empty set, so leaves are neither written nor reported. Children are processed before
        /// their parent, so when the read and written attributes match, values flow upward level by
        /// level.
        /// </summary>
        private static HashSet<long> processUpAggregate(
            AggregateInfo aggregateInfo,
            EntityData aggregateTo,
            string aggregateToAttribute,
            Dictionary<EntityData, List<EntityData>> parentToChildren)
        {
            var updatedEntityIds = new HashSet<long>();
            
            if (aggregateTo == null)
            {
                return updatedEntityIds;
            }
            
            if (!parentToChildren.TryGetValue(aggregateTo, out var children) || children.Count == 0)
            {
                return updatedEntityIds;
            }
            
            for (var i = 0; i < children.Count; i++)
            {
                var updatedIds = processUpAggregate(aggregateInfo, children[i], aggregateToAttribute, parentToChildren);
                updatedEntityIds.UnionWith(updatedIds);
            }

            // Calculate and update the aggregate value
            switch (aggregateInfo.DataType())
            {
                case EntityAttributeDataType.Currency:
                    var currencyValue = CalculateCurrencyValue(
                        aggregateInfo.AggregateDef().AggregateType, 
                        aggregateInfo.Attribute(), 
                        children);
                    aggregateTo.Currency(aggregateToAttribute, currencyValue);
                    break;
                    
                // Date and DateTime share CalculateDateTimeValue and differ only in the setter; a
                // null result, as from Average or Sum, is written as null.
                case EntityAttributeDataType.Date:
                    var dateValue = CalculateDateTimeValue(
                        aggregateInfo.AggregateDef().AggregateType, 
                        aggregateInfo.Attribute(), 
                        children);
                    aggregateTo.Date(aggregateToAttribute, dateValue);
                    break;
                    
                case EntityAttributeDataType.DateTime:
                    var dateTimeValue = CalculateDateTimeValue(
                        aggregateInfo.AggregateDef().AggregateType, 
                        aggregateInfo.Attribute(), 
                        children);
                    aggregateTo.DateTime(aggregateToAttribute, dateTimeValue);
                    break;
                    
                case EntityAttributeDataType.Integer:
                    var integerValue = CalculateIntegerValue(
                        aggregateInfo.AggregateDef().AggregateType, 
                        aggregateInfo.Attribute(), 
                        children);
                    aggregateTo.Integer(aggregateToAttribute, integerValue);
                    break;
                    
                case EntityAttributeDataType.Number:
                    var decimalValue = CalculateDecimalValue(
                        aggregateInfo.AggregateDef().AggregateType, 
                        aggregateInfo.Attribute(), 
                        children);
                    aggregateTo.Decimal(aggregateToAttribute, decimalValue);
                    break;
                    
                // Encrypted, like any type not listed, writes nothing, yet the parent's id is
                // still added to the result below.
                case EntityAttributeDataType.Encrypted:
                    break;
            }
            
            if (!updatedEntityIds.Contains(aggregateTo.Id()))
            {
                updatedEntityIds.Add(aggregateTo.Id());
            }
            
            return updatedEntityIds;
        }
    }
}
