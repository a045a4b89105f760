/*
 * Builds a tree of FinancialPeriod objects from flat period entities and returns every period
 * converted. Conversion starts from entities flagged IsLeaf and climbs through ParentPeriod
 * references, converting each missing parent recursively. The shared resultMap lets several leaves
 * under one parent link to the same parent object. Periods that no leaf reaches are left out of
 * the result.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.programmanagement
{
    /// <summary>
    /// This static class provides logic for the conversion of entity representations into financial period objects.
    /// </summary>
    public static class EntityDataToFinancialPeriodConverter
    {
        private static class Names
        {
            public const string EndDate = "EndDate";
            public const string IsLeaf = "IsLeaf";
            public const string Name = "Name";
            public const string ParentPeriod = "ParentPeriod";
            public const string StartDate = "StartDate";
            public const string Type = "Type";
        }

        /// <summary>
        /// Converts <see cref="EntityData"/> items to a collection of <see cref="FinancialPeriod"/> objects
        /// </summary>
        /// <param name="periods">A collection of financial period entities</param>
        /// <returns></returns>
        public static IEnumerable<FinancialPeriod> Convert(IEnumerable<EntityData> periods)
        {
            if (periods == null || !periods.Any())
            {
                return Enumerable.Empty<FinancialPeriod>();
            }

            // ToDictionary throws if two entities share an Id.
            var entityMap = periods.ToDictionary(p => p.Id());
            var resultMap = new Dictionary<long, FinancialPeriod>(entityMap.Count);
            // Only leaves seed the queue, so non-leaf periods are converted only as ancestors of
            // some leaf.
            var queue = new Queue<EntityData>(periods.Where(p => p.BooleanOrDefault(Names.IsLeaf, false)));
            while (queue.Count > 0)
            {
                var entityData = queue.Dequeue();
                // Skips a period already in resultMap, so each Id yields a single FinancialPeriod.
                if (!resultMap.ContainsKey(entityData.Id()))
                {
                    convert(entityData, entityMap, resultMap);
                }
            }
            return resultMap.Values.ToList();
        }

        static FinancialPeriod convert(
            EntityData entityData,
            Dictionary<long, EntityData> entityMap,
            Dictionary<long, FinancialPeriod> resultMap)
        {
            var financialPeriod = new FinancialPeriod
            {
                DateRange = entityData.DateRange(Names.StartDate, Names.EndDate),
                Id = entityData.Id(),
                IsLeaf = entityData.BooleanOrDefault(Names.IsLeaf, false),
                Name = entityData.String(Names.Name),
                Type = EnumHelper<FinancialPeriodType>.Parse(entityData.String(Names.Type))
            };

            // Registered before recursing into the parent, so any later lookup of this Id finds
            // this object instead of converting it again.
            resultMap.Add(entityData.Id(), financialPeriod);

            var parentPeriodId = entityData.Entity(Names.ParentPeriod)?.Id();
            // A null parent id, or one of 0 or less, makes the comparison false and leaves the
            // period as a root.
            if (parentPeriodId > 0)
            {
                FinancialPeriod parent = null;
                // A parent id that is neither converted nor in entityMap leaves parent null, so
                // the period ends up with no parent.
                if (!resultMap.TryGetValue(parentPeriodId.Value, out parent)
                    && entityMap.TryGetValue(parentPeriodId.Value, out var parentEntity))
                {
                    parent = convert(parentEntity, entityMap, resultMap);
                }
                financialPeriod.Parent = parent;
                parent?.Children.Add(financialPeriod);
            }

            return financialPeriod;
        }
    }
}
