/*
 * Spreads the amount of one allocation item across the leaf financial periods that overlap its
 * date range. It writes one FinancialAllocation child entity per period, dated at the start of
 * that period. Distribute gives up quietly, changing nothing, when the item has no range or no
 * curve, or when the curve is "Automatic", the range is invalid, no period matches or the matched
 * periods overlap. With a "Manual" curve it keeps the existing amounts that match a period start
 * and records whatever is left as ItemVariance. With any other curve it weights ten points from
 * the curve entity, rounds each amount to cents, puts the rounding residue on the last non-zero
 * allocation and sets ItemVariance to zero. CalculateVariance recomputes ItemAmount minus the sum
 * of the allocations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.programmanagement
{
    /// <summary>
    /// A node in a tree of periods. Parent and Children are set separately, and neither keeps the
    /// other in step.
    /// </summary>
    public class FinancialPeriod
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public Range<DateTime> DateRange { get; set; }
        public FinancialPeriodType Type { get; set; }
        public bool IsLeaf { get; set; }
        public FinancialPeriod Parent { get; set; }
        public List<FinancialPeriod> Children { get; } = new List<FinancialPeriod>();
        /// <summary>
        /// Walks up the ancestors, skipping this period itself, and returns the nearest one whose
        /// Type matches, or null once it passes the root.
        /// </summary>
        public FinancialPeriod ParentOfType(FinancialPeriodType type)
        {
            FinancialPeriod currentParent = Parent;
            while (currentParent != null)
            {
                if (currentParent.Type == type)
                {
                    return currentParent;
                }
                currentParent = currentParent.Parent;
            }
            return null;
        }
    }

    public static class FinancialAllocationDistributor
    {
        /// <summary>
        /// Field names read from and written to the allocation item, its curve and line type
        /// entities, and its allocation children.
        /// </summary>
        private static class Names
        {
            public const string Name = "Name";
            public const string StartDate = "StartDate";
            public const string EndDate = "EndDate";
            public const string ItemAmount = "ItemAmount";
            public const string ItemVariance = "ItemVariance";
            public const string CurveType = "CurveType";
            public const string LineType = "LineType";
            public const string FinancialAllocations = "FinancialAllocations";
            public const string AllocationDate = "AllocationDate";
            public const string AllocationAmount = "AllocationAmount";
            public const string CurveStartingPoint = "CurveStartingPoint";
            public const string CurrentPeriodStartDate = "CurrentPeriodStartDate";
        }

        public static void Distribute(EntityData allocationItem, IEnumerable<FinancialPeriod> financialPeriods)
        {
            var allocationRange = allocationItem.DateRange(Names.StartDate, Names.EndDate);
            if (allocationRange == null) { return; }

            var curveType = allocationItem.Entity(Names.CurveType);
            if (curveType == null || curveType.String(Names.Name) == "Automatic") { return; }

            var lineType = allocationItem.Entity(Names.LineType);
            // When the line type's starting point is "Current Period", the start of the range
            // moves up to CurrentPeriodStartDate, but only if that date is later. A missing date
            // falls back to DateTime.MinValue, which never moves the start.
            if (lineType != null && lineType.String(Names.CurveStartingPoint) == "Current Period")
            {
                var currentPeriodStartDate = allocationItem.DateOrDefault(Names.CurrentPeriodStartDate, DateTime.MinValue);
                if (currentPeriodStartDate > allocationRange.Min)
                {
                    allocationRange = new Range<DateTime>(currentPeriodStartDate, allocationRange.Max);
                }
            }

            // Moving the start forward can leave the range invalid, and then nothing is written.
            if (!allocationRange.IsValid()) { return; }

            // Only leaf periods with a valid range that overlaps the allocation range are kept,
            // sorted by start and then by end. Their index in this list decides which existing
            // allocation each one reuses later.
            var periods = (financialPeriods != null)
                ? financialPeriods.Where(f => f.IsLeaf && f.DateRange?.IsValid() == true && f.DateRange.Overlaps(allocationRange))
                    .Select(f => f.DateRange)
                    .OrderBy(r => r.Min)
                    .ThenBy(r => r.Max)
                    .ToList()
                : null;
            if (periods == null || periods.Count == 0) { return; }

            // The method stops without writing anything when OverlapsAny reports an overlap for
            // any selected period.
            if (periods.Any(f => f.OverlapsAny(periods))) { return; }

            if (curveType.String(Names.Name) == "Manual")
            {
                distributeManualAllocations(allocationItem, periods);
                return;
            }

            var itemAmount = allocationItem.CurrencyOrDefault(Names.ItemAmount, 0);
            // The curve is treated as ten unit-wide points, Point1 to Point10, shared evenly
            // between the periods. For example, 4 periods get 2.5 points each, covering 1–3.5,
            // 3.5–6, 6–8.5 and 8.5–11.
            var pointsInPeriod = 10m / periods.Count;
            var currentPoint = 1m;
            var allocations = allocationItem.Entities(Names.FinancialAllocations);
            for (var i = 0; i < periods.Count; i++)
            {
                var period = periods[i];
                // The weight returned is a fraction multiplied straight into itemAmount, so
                // amounts add up to ItemAmount before rounding only when Point1 to Point10 sum to
                // 1.
                var percentage = calculatePercentForPeriod(currentPoint, pointsInPeriod, curveType);
                currentPoint += pointsInPeriod;

                var allocationAmount = (percentage * itemAmount);
                // For example, 33.335 rounds to 33.34.
                allocationAmount = Math.Round(allocationAmount, 2, MidpointRounding.AwayFromZero);

                // Existing allocations are matched to periods by position, not by date. A missing
                // one is created with the definition that matches the item's definition and the
                // item's partition id.
                var allocation = allocations.Skip(i).FirstOrDefault();
                if (allocation == null)
                {
                    allocation = new EntityData(getFinancialAllocationEntityDef(allocationItem.EntityDef())).PartitionId(allocationItem.PartitionId());
                    allocationItem.Add(Names.FinancialAllocations, allocation);
                }
                allocation.Date(Names.AllocationDate, period.Min)
                    .Currency(Names.AllocationAmount, allocationAmount);
            }

            // remove any additional, the count may have been reduced
            foreach (var allocation in allocationItem.Entities(Names.FinancialAllocations).Skip(periods.Count).ToList())
            {
                allocationItem.Remove(Names.FinancialAllocations, allocation);
            }

            // calculate the variance
            allocations = allocationItem.Entities(Names.FinancialAllocations);
            // Rounding can leave a small residue. For example, 100 over three equal periods gives
            // 33.33 each, a variance of 0.01, and the last allocation becomes 33.34. Decimal
            // division such as 10/3 can also leave the last point slightly short, and that
            // shortfall lands here too.
            var itemVariance = itemAmount - allocations.Sum(i => i.CurrencyOrDefault(Names.AllocationAmount, 0));
            if (itemVariance != decimal.Zero)
            {
                // If every allocation is zero, nothing absorbs the residue, but ItemVariance is
                // still set to zero below.
                var availableAllocation = allocations.LastOrDefault(i => i.CurrencyOrDefault(Names.AllocationAmount, 0) != decimal.Zero);
                availableAllocation?.Currency(Names.AllocationAmount, availableAllocation.CurrencyOrDefault(Names.AllocationAmount, 0) + itemVariance);
            }

            allocationItem.Currency(Names.ItemVariance, default(decimal));
        }

        public static void CalculateVariance(EntityData allocationItem)
        {
            // check the variance amount against the sum of all financial allocations mount
            var totalAllocationAmount = allocationItem.Entities(Names.FinancialAllocations).Sum(f => f.CurrencyOrDefault(Names.AllocationAmount, 0));
            // A positive result means ItemAmount is not fully allocated; a negative one means too
            // much has been allocated.
            var itemVariance = allocationItem.CurrencyOrDefault(Names.ItemAmount, 0) - totalAllocationAmount;
            allocationItem.Currency(Names.ItemVariance, itemVariance);
        }

        /// <summary>
        /// Adds up each point's Point{n} value weighted by how much of that point the span covers,
        /// and treats a missing value as 0. Trace for 1 to 3.5: the result is 1·Point1 + 1·Point2 +
        /// 0.5·Point3. When the span ends on a whole number, such as 1 to 6, the loop stops at 6
        /// and never reads Point6.
        /// </summary>
        private static decimal calculatePercentForPeriod(decimal currentPoint, decimal pointsPerPeriod, EntityData curveType)
        {
            var nextPoint = currentPoint + pointsPerPeriod;
            var percentage = 0m;
            while (currentPoint < nextPoint)
            {
                var pointIndex = (int)currentPoint;
                var currentPointPercentage = curveType.DecimalOrDefault($"Point{pointIndex}", 0);
                if ((int)nextPoint == pointIndex)
                {
                    // within the current point
                    percentage += (nextPoint - currentPoint) * currentPointPercentage;
                    currentPoint = nextPoint;
                }
                else
                {
                    // reached the next point
                    percentage += ((pointIndex + 1) - currentPoint) * currentPointPercentage;
                    currentPoint = pointIndex + 1;
                }
            }
            return percentage;
        }

        /// <summary>
        /// An existing allocation is kept only if its AllocationDate equals a period's start
        /// exactly. New ones carry no amount. Replace then drops every existing allocation that
        /// matched no period.
        /// </summary>
        private static void distributeManualAllocations(EntityData allocationItem, List<Range<DateTime>> periods)
        {
            var existingAllocations = allocationItem.Entities(Names.FinancialAllocations);
            var allocations = new List<EntityData>(periods.Count);
            var itemVariance = allocationItem.CurrencyOrDefault(Names.ItemAmount, 0);
            foreach (var period in periods)
            {
                // When two existing allocations share a date, only the first is matched.
                var allocation = existingAllocations.FirstOrDefault(a => a.DateOrDefault(Names.AllocationDate, DateTime.MinValue) == period.Min);
                if (allocation == null)
                {
                    allocation = new EntityData(getFinancialAllocationEntityDef(allocationItem.EntityDef()))
                        .Date(Names.AllocationDate, period.Min)
                        .PartitionId(allocationItem.PartitionId());
                }
                else
                {
                    // Only matched allocations reduce the variance, so ItemVariance ends as
                    // ItemAmount minus the amounts kept.
                    itemVariance -= allocation.CurrencyOrDefault(Names.AllocationAmount, 0);
                }

                allocations.Add(allocation);
            }

            allocationItem.Replace(Names.FinancialAllocations, allocations.ToArray());
            allocationItem.Currency(Names.ItemVariance, itemVariance);
        }

        /// <summary>
        /// Yields the first day of every month from the start month to the end month, both
        /// included. For example, 15 Jan to 2 Mar yields 1 Jan, 1 Feb and 1 Mar.
        /// </summary>
        private static IEnumerable<DateTime> generatePeriods(DateTime startDate, DateTime endDate, IEnumerable<EntityData> leafFinancialPeriods)
        {
            var currentPeriod = new DateTime(startDate.Year, startDate.Month, 1);
            var finalPeriod = new DateTime(endDate.Year, endDate.Month, 1);
            while (currentPeriod <= finalPeriod)
            {
                yield return currentPeriod;
                currentPeriod = currentPeriod.AddMonths(1);
            }
        }

        private static string getFinancialAllocationEntityDef(string allocationItemEntityDef)
        {
            // Only the two listed item definitions map to an allocation definition; any other
            // value yields an empty string.
            switch (allocationItemEntityDef)
            {
                case "alnevan_CapitalPlanManager.AllocationItem": return "alnevan_CapitalPlanManager.FinancialAllocation";
                case "alnevan_CashflowManager.AllocationItem": return "alnevan_CashflowManager.FinancialAllocation";
                default: return "";
            }
        }
    }
}
