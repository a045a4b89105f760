using alnevan.galnelio.hub.entity;
using alnevan.galnelio.kpi.domain.allocations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.programmanagement
{
    /// <summary>
    /// This static class provides logic for the processing of allocation rollups.
    /// </summary>
    public static class AllocationRollupProcessor
    {
        /// <summary>
        /// Constant for entity id for automatic curve type
        /// </summary>
        private const Int64 _automaticCurveEntityId = 0;

        /// <summary>
        /// This static class provides constants for entity names.
        /// </summary>
        private static class Names
        {
            public const string AllocationAmount = "AllocationAmount";
            public const string AllocationDate = "AllocationDate";
            public const string AllocationItems = "AllocationItems";
            public const string Automatic = "Automatic";
            public const string CurveType = "CurveType";
            public const string EndDate = "EndDate";
            public const string FinancialAllocations = "FinancialAllocations";
            public const string ItemAmount = "ItemAmount";
            public const string Items = "Items";
            public const string ItemVariance = "ItemVariance";
            public const string LineType = "LineType";
            public const string Name = "Name";
            public const string StartDate = "StartDate";
        }

        /// <summary>
        /// Roll up allocation hierarchy by summing item amounts END, aggregating 
        /// the total amount type for items that share the same CostTypeEntityId (a.k.a LineType, in the context of Forecast ProgramManager) and 
        /// sum items that share the same date.
        /// 
        /// This mutates the current cost plan object and extends its hierarchy by adding items that have variant line types in the case that
        /// line type differs between allocation parents and their children.
        ///
        /// In such frequency distribution scenario, the total variance is automatically included in the parent.
        ///
        /// In addition, allocation frequency distribution metadata is added by the process.
        /// </summary>
        /// <param name="allocationLineages">All allocation lineages collected from hierarchy. The processor checks for empty collection and returns with no error</param>
        /// <returns></returns>
        public static void Process(IEnumerable<AllocationLineage> allocationLineages)
        {
            // A null or empty lineage collection is a no-op, so the recursion below can pass an
            // empty Children set without a check.
            if (allocationLineages?.Any() != true)
            {
                return;
            }

            foreach (var allocationLineage in allocationLineages)
            {
                // Process leaf node
                if (!allocationLineage.Children.Any())
                {
                    processLeafAllocationVariances(allocationLineage);
                    continue;
                }

                // Children are rolled up first so that each child's allocations already hold their
                // own rolled-up totals before the parent sums them (post-order).
                Process(allocationLineage.Children);

                foreach (var childAllocations in allocationLineage.Children.SelectMany(o=>o.Allocations)
                    .GroupBy(o => o.ForecastTypeLineTypeEntityId)
                    .ToList()
                    )

                {
                    // this could be because line item was moved to a new line type and has no associated allocation
                    var rootAllocation = allocationLineage.Allocations.FirstOrDefault(o => 
                        o.ForecastTypeLineTypeEntityId == childAllocations.Key);

                    // A parent with no allocation for a child line type gets a new one with the
                    // automatic curve id, so every child line type is always present on the
                    // parent.
                    if (rootAllocation == null)
                    {
                        // create a new automatic allocation to roll up multiple allocations, aggregating all
                        // allocation items by date
                        rootAllocation = new Allocation
                        {
                            AllocationLineageId = allocationLineage.Id,
                            ForecastTypeLineTypeEntityId = childAllocations.Key, 
                            ForecastCurveEntityId = _automaticCurveEntityId
                        };
                        // Allocations is reassigned rather than added to, so the sequence returned
                        // by Append is what later lookups see.
                        allocationLineage.Allocations = 
                            allocationLineage.Allocations.Append(rootAllocation);
                    }
                                            
                    // Only non-null dates take part; if no child has a start date, the parent's
                    // start date becomes null.
                    rootAllocation.StartDate = childAllocations.Where(o => o.StartDate.HasValue)
                        .Min(o => o.StartDate);

                    rootAllocation.EndDate = childAllocations.Where(o => o.EndDate.HasValue)
                        .Max(o => o.EndDate);

                    // Sum over nullable decimals: with no child amounts the result is 0, not null.
                    rootAllocation.Amount = childAllocations.Where(o => o.Amount.HasValue)
                        .Sum(o => o.Amount);

                    rootAllocation.Variance = childAllocations.Where(o => o.Variance.HasValue)
                        .Sum(o => o.Variance);

                    // equal length curve/allocation item sets with same dates
                    processFinancialAllocations(rootAllocation, childAllocations);
                }
            }
        }

        /// <summary>
        /// Rebuilds the parent's monthly items from the children, one item per calendar month;
        /// parent items for months no child has are dropped.
        /// </summary>
        static void processFinancialAllocations(Allocation allocation, IGrouping<long?, Allocation> childAllocationsForLineType)
        {
            var allocationItems = new List<AllocationItem>();
            // Items at DateTime.MinValue are treated as having no date and are left out of the
            // monthly buckets.
            foreach (var periodGroup in childAllocationsForLineType.SelectMany(o => o.Items)
                .Where(o=>o.Date > DateTime.MinValue)
                .GroupBy(o => new
                {
                   o.Date.Month,
                   o.Date.Year
        })
                .ToList())
            {
                // An existing parent item for the same month is reused, keeping its other data,
                // and only its Amount is overwritten.
                var allocationForPeriod = allocation.Items
                    .Where(o => o.Date > DateTime.MinValue)
                    .FirstOrDefault(o => o.Date.Month == periodGroup.Key.Month && o.Date.Year == periodGroup.Key.Year) 
                    ?? new AllocationItem
                        {
                            // Pick any date from sum group
                            Date = periodGroup.First().Date
                        };

                // A null child amount counts as 0, so a month whose child amounts are all null
                // gets 0.
                allocationForPeriod.Amount = periodGroup.Sum(a => a.Amount ?? 0);
                allocationItems.Add(allocationForPeriod);
            }

            // Replaces the whole list, so the parent holds exactly the months found in the
            // children.
            allocation.Items = allocationItems;
        }        

        static void processLeafAllocationVariances(AllocationLineage allocationLineage)
        {
            foreach (var allocation in allocationLineage.Allocations)
            {
                // Leaves hold no children to sum, so only their variance is recalculated, from
                // their own data.
                allocation.Variance = AllocationDistributor.CalculateVariance(allocation);
            }
        }

        public static void Process(IEnumerable<EntityData> entities, Func<EntityData, EntityData, decimal> getConversionRate)
        {
            // Use Process with default attribute and context provided
            Process(entities, Names.Items, getConversionRate);
        }

        /// <summary>
        /// Roll up allocation hierarchy by summing item amounts END, aggregating 
        /// the total amount type for items that share the same CostTypeEntityId (a.k.a LineType, in the context of Forecast ProgramManager) and 
        /// sum items that share the same date.
        /// 
        /// This mutates the current cost plan object and extends its hierarchy by adding items that have variant line types in the case that
        /// line type differs between allocation parents and their children.
        ///
        /// In such frequency distribution scenario, the total variance is automatically included in the parent.
        ///
        /// In addition, allocation frequency distribution metadata is added by the process.
        /// </summary>
        /// <param name="entities">All allocation entities collected from hierarchy. The processor checks for empty collection and returns with no error</param>
        /// <param name="itemsAttribute">Item collection container attribute name that the processor will call against for rollup</param>
        /// <returns></returns>
        public static void Process(IEnumerable<EntityData> entities, string itemsAttribute = Names.Items, Func<EntityData, EntityData, decimal> getConversionRate = null)
        {
            // A null entity collection is treated as empty, so the recursion needs no guard.
            foreach (var entity in entities ?? Enumerable.Empty<EntityData>())
            {
                var children = entity.Entities(itemsAttribute).ToArray();
                
                // Process leaf node
                if (!children.Any())
                {
                    processLeafAllocationVariances(entity);
                    continue;
                }

                // Children are rolled up before the parent reads their totals, the same post-order
                // as the lineage overload.
                Process(children, itemsAttribute, getConversionRate);

                var rootAllocationDictionary = new Dictionary<long, EntityData>();
                var financialAllocationDictionaryForRootAllocation = new Dictionary<long, Dictionary<int, EntityData>>();

                // Existing parent allocations are kept per line type and their totals and monthly
                // amounts are reset. Without this, a second run would add the children on top of
                // the old totals.
                foreach (var currentAllocationEntity in entity.Entities(Names.AllocationItems))
                {
                    // Allocations with no line type share key 0, and a later allocation with the
                    // same key replaces an earlier one in the dictionary.
                    var lineType = currentAllocationEntity.Entity(Names.LineType)?.Id() ?? 0;
                    rootAllocationDictionary[lineType] = currentAllocationEntity;
                    currentAllocationEntity.DateTime(Names.StartDate, (DateTime?)null);
                    currentAllocationEntity.DateTime(Names.EndDate, (DateTime?)null);
                    currentAllocationEntity.Decimal(Names.ItemAmount, 0m);
                    currentAllocationEntity.Decimal(Names.ItemVariance, 0m);

                    var financialAllocationsByDate = new Dictionary<int, EntityData>();
                    financialAllocationDictionaryForRootAllocation[lineType] = financialAllocationsByDate;

                    foreach (var financialAllocation in currentAllocationEntity.Entities(Names.FinancialAllocations))
                    {
                        financialAllocation.Currency(
                            Names.AllocationAmount,
                            0m);

                        // Financial allocations with no date are zeroed but not indexed, so
                        // children never add to them.
                        var dateTime = financialAllocation.DateTimeOrNull(Names.AllocationDate);
                        if (dateTime != null)
                        {
                            var yearMonth = getYearMonthKey(dateTime.Value);
                            financialAllocationsByDate[yearMonth] = financialAllocation;
                        }
                    }
                }

                foreach (var childAllocationEntity in children)
                {
                    var childConversionRate = 1.0m;

                    // Conversion only happens between two capital plan projects; every other
                    // parent/child pair uses a rate of 1.
                    if (getConversionRate != null
                        && entity.EntityDef() == "alnevan_CapitalPlanManager.CapitalPlanProject"
                        && childAllocationEntity.EntityDef() == "alnevan_CapitalPlanManager.CapitalPlanProject")
                    {
                        childConversionRate = getConversionRate(entity, childAllocationEntity);
                    }

                    foreach (var allocationItem in childAllocationEntity.Entities(Names.AllocationItems))
                    {
                        var lineType = allocationItem.Entity(Names.LineType)?.Id() ?? 0;

                        // A child line type the parent lacks gets a new allocation with an
                        // automatic curve and a cloned line type, so the child's line type entity
                        // is not shared.
                        if (!rootAllocationDictionary.TryGetValue(lineType, out var rootAllocation))
                        {
                            rootAllocation = new EntityData(allocationItem.EntityDef())
                                .Add(
                                    Names.CurveType,
                                    new EntityData("alnevan_ForecastCurve.ForecastCurve")
                                        .String(
                                            Names.Name,
                                            Names.Automatic),
                                    EntityAttributeDataItemState.Update)
                                .Add(Names.LineType,
                                    allocationItem.Entity(Names.LineType)?.Clone(),
                                    EntityAttributeDataItemState.Update);

                            rootAllocationDictionary[lineType] = rootAllocation;
                        }

                        // Amount and variance are multiplied by the child's rate before being
                        // added; for example, 100 at rate 0.5 adds 50.
                        assignDecimalSum(rootAllocation, allocationItem, Names.ItemAmount, childConversionRate);
                        assignDecimalSum(rootAllocation, allocationItem, Names.ItemVariance, childConversionRate);
                        assignDateTimeMin(rootAllocation, allocationItem, Names.StartDate);
                        assignDateTimeMax(rootAllocation, allocationItem, Names.EndDate);

                        // Parents created above have no monthly dictionary yet, so one is made on
                        // first use.
                        if (!financialAllocationDictionaryForRootAllocation.TryGetValue(lineType, out var financialAllocationsByDateForRootAllocation))
                        {
                            financialAllocationsByDateForRootAllocation = new Dictionary<int, EntityData>();
                            financialAllocationDictionaryForRootAllocation[lineType] = financialAllocationsByDateForRootAllocation;
                        }

                        processFinancialAllocations(
                            financialAllocationsByDateForRootAllocation, 
                            allocationItem.Entities(Names.FinancialAllocations),
                            childConversionRate);
                    }
                }

                // add the new allocation root collection to the target object
                entity.Replace(Names.AllocationItems, rootAllocationDictionary.Values.ToArray());
                foreach (var lineTypeAndRootAllocationKvp in rootAllocationDictionary)
                {
                    if (financialAllocationDictionaryForRootAllocation.TryGetValue(lineTypeAndRootAllocationKvp.Key, out var financialAllocationsByDateForRootAllocation))
                    {
                        // Monthly allocations are written back per line type; this includes the
                        // zeroed, undated ones from the reset loop only if they were indexed, so
                        // undated ones are dropped here.
                        lineTypeAndRootAllocationKvp.Value.Replace(Names.FinancialAllocations, financialAllocationsByDateForRootAllocation.Values.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Adds each dated child monthly amount, times the rate, into the parent entry for the same
        /// year and month; undated entries are skipped.
        /// </summary>
        static void processFinancialAllocations(
            Dictionary<int, EntityData> financialAllocationsByDate, 
            IEnumerable<EntityData> childfinancialAllocations,
            decimal conversionRate)
        {
            foreach (var financialAllocation in childfinancialAllocations)
            {
                var allocationDate = financialAllocation.DateTimeOrNull(Names.AllocationDate);
                if (allocationDate != null)
                {
                    var yearMonth = getYearMonthKey(allocationDate.Value);

                    if (!financialAllocationsByDate.TryGetValue(yearMonth, out var rootFinancialAllocation))
                    {
                        // A new parent month takes the date of the first child entry seen for that
                        // month.
                        rootFinancialAllocation = new EntityData(financialAllocation.EntityDef())
                            .Date(
                                Names.AllocationDate,
                                allocationDate);
                        financialAllocationsByDate[yearMonth] = rootFinancialAllocation;
                    }

                    assignDecimalSum(rootFinancialAllocation, financialAllocation, Names.AllocationAmount, conversionRate);
                }
            }
        }

        static int getYearMonthKey(
            DateTime dateTime)
        {
            // Gives a sortable integer per calendar month, e.g. March 2024 gives 2024 * 100 + 3 =
            // 202403.
            return (dateTime.Year * 100) + dateTime.Month;
        }

        static void assignDecimalSum(
            EntityData target,
            EntityData source,
            string attributeName,
            decimal conversionRate = 1.0m)
        {
            // Missing values count as the default on both sides, so the first add to an empty
            // target stores only the converted source value.
            target.Decimal(
                attributeName,
                target.DecimalOrDefault(attributeName) + (source.DecimalOrDefault(attributeName) * conversionRate));
        }

        static void assignDateTimeMin(
            EntityData target,
            EntityData source,
            string attributeName)
        {
            var targetValue = target.DateTimeOrNull(attributeName);
            var sourceValue = source.DateTimeOrNull(attributeName);

            // An empty target takes the source value even when that value is null; afterwards a
            // null source never replaces a date, because comparisons with null are false.
            if (targetValue == null || sourceValue < targetValue)
            {
                target.DateTime(attributeName, sourceValue);
            }
        }

        static void assignDateTimeMax(
            EntityData target,
            EntityData source,
            string attributeName)
        {
            var targetValue = target.DateTimeOrNull(attributeName);
            var sourceValue = source.DateTimeOrNull(attributeName);

            if (targetValue == null || sourceValue > targetValue)
            {
                target.DateTime(attributeName, sourceValue);
            }
        }

        static void processLeafAllocationVariances(EntityData cashflowItem)
        {
            // reset the variance of each leaf allocation item within the cash flow
            foreach (var allocationItem in cashflowItem.Entities(Names.AllocationItems))
            {
                // Items missing an amount or either date keep their existing variance.
                if (allocationItem.IsEmpty(Names.ItemAmount)
                    || allocationItem.IsEmpty(Names.StartDate)
                    || allocationItem.IsEmpty(Names.EndDate))
                {
                    continue;
                }

                var itemAmount = allocationItem.CurrencyOrDefault(Names.ItemAmount);
                // Variance is the item amount minus the sum of its monthly amounts; for example,
                // an amount of 1000 with months totalling 900 gives 100.
                var itemVariance = itemAmount - allocationItem.Entities(Names.FinancialAllocations)
                    .Sum(a => a.CurrencyOrDefault(Names.AllocationAmount));

                // The value is set through SetInitial rather than a plain assignment.
                allocationItem.SetInitial(
                    i => i.Currency(Names.ItemVariance, itemVariance));
            }
        }
    }
}
