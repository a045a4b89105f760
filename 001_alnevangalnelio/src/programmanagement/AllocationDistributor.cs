/*
 * Spreads an allocation's amount across the leaf financial periods its date range overlaps,
 * writing one AllocationItem per period. Distribute first trims or extends the range using the
 * line type and the current period start, then collects the periods in sorted order. Manual curves
 * keep the entered amounts through distributeManualAllocations. Other curves weight each period by
 * Point1..PointN values, which calculatePercentForPeriod integrates fractionally. Periods before
 * the current period can keep their stored amounts, a leftover can be moved into Variance, and any
 * rounding residue is added to one item so the items sum to the distributed total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.kpi.domain.allocations;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.programmanagement
{
    public static class AllocationDistributor
    {
        /// <summary>
        /// Number of curve points used when the curve type has no PointCount value.
        /// </summary>
        public const long DefaultPointCount = 10;

        /// <summary>
        /// Field names and field values read from the line type and curve type entities.
        /// </summary>
        public static class Names
        {
            public const string Automatic = "Automatic";
            public const string Manual = "Manual";
            public const string Name = "Name";
            public const string CurrentPeriod = "Current Period";
            public const string CurveStartingPoint = "CurveStartingPoint";
            public const string ActualsLineType = "ActualsLineType";
            public const string PointCount = "PointCount";
            public const string Actuals = "Actuals";
        }

        /// <summary>
        /// Rewrites allocation.Items and allocation.Variance in place. previousAmount feeds the
        /// variance adjustment, and actualsStartDate moves the start of an actuals range. The
        /// method returns early and leaves the allocation untouched for an automatic or missing
        /// curve, an invalid range, no usable periods, or a zero curve total.
        /// </summary>
        public static void Distribute(Allocation allocation, EntityData lineType, EntityData curveType,
            IEnumerable<FinancialPeriod> financialPeriods, decimal? previousAmount = null, DateTime? actualsStartDate = null)
        {
            // Without both dates nothing can be distributed, so all items are dropped and Variance
            // becomes the whole Amount, or null when Amount is null.
            if (allocation.StartDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue || allocation.EndDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
            {
                allocation.Items = Enumerable.Empty<AllocationItem>();
                allocation.Variance = CalculateVariance(allocation);
                return;
            }

            string curveName = curveType?.String(Names.Name);
            if (curveType == null || curveName == Names.Automatic)
            {
                return;
            }

            DateTime startDate = allocation.StartDate.Value;
            DateTime endDate = allocation.EndDate.Value;

            Range<DateTime> dateRange = new Range<DateTime>(startDate, endDate);

            EntityData actualsLineType = lineType?.Entity(Names.ActualsLineType);
            string lineCategory = lineType?.String("Category");
            DateTime currentPeriodStartDate = allocation.CurrentPeriodStartDate ?? DateTime.MinValue;

            // Actuals line types start from the supplied actuals date, falling back to the
            // allocation start.
            if (actualsLineType != null || lineCategory == Names.Actuals)
            {
                actualsStartDate = actualsStartDate ?? dateRange.Min;
                dateRange = new Range<DateTime>(actualsStartDate.Value, dateRange.Max);
            }
            else if (lineType?.String("CurveStartingPoint") == "Current Period")
            {
                // Only a later current period moves the start. startDate changes as well, so
                // periods starting before it are later left at zero.
                if (currentPeriodStartDate > dateRange.Min)
                {
                    startDate = allocation.CurrentPeriodStartDate.Value;
                    dateRange = new Range<DateTime>(startDate, dateRange.Max);
                }
            }

            // Extends the range so the current period is always included, even after the
            // allocation has ended.
            if (currentPeriodStartDate > dateRange.Max)
            {
                dateRange = new Range<DateTime>(dateRange.Min, currentPeriodStartDate);
            }

            if (!dateRange.IsValid())
            {
                return;
            }

            // Only leaf periods with a valid range that overlaps the allocation are used. They are
            // ordered by start, then end, so index i lines up with the i-th existing item.
            List<Range<DateTime>> periods = financialPeriods?.Where(f => f.IsLeaf && (f.DateRange?.IsValid() ?? false) && f.DateRange.Overlaps(dateRange))
                .Select(f => f.DateRange)
                .OrderBy(r => r.Min)
                .ThenBy(r => r.Max)
                .ToList();

            // Stops without changes when no period qualifies or when OverlapsAny reports an
            // overlap for any of them.
            if (periods == null || periods.Count == 0 || periods.Any(f => f.OverlapsAny(periods)))
            {
                return;
            }

            if (curveName == Names.Manual)
            {
                distributeManualAllocations(allocation, periods);
                return;
            }

            decimal total = allocation.Amount ?? 0;
            // if variance should be applied calculate it and add it to the total
            if (allocation.AllowVariance == true)
            {
                if (previousAmount != null)
                {
                    // Example: Amount 100, previousAmount 80 and Variance 5 give Variance 25,
                    // leaving a total to spread of 75.
                    allocation.Variance = allocation.Variance + (allocation.Amount - previousAmount);
                }
                total = total - (allocation.Variance ?? 0);
            }

            decimal originalTotal = total;
            // Counts months inclusive of both ends, from the possibly moved start; January to
            // December gives 12.
            decimal numTotalPeriods = (1 + MonthDiff(startDate, endDate));
            decimal periodCount = periods.Count;
            decimal currentPeriodCount = 0;
            decimal currentTotal = 0;
            Dictionary<DateTime, decimal> currentItems = null;

            // For actuals line types, periods ending before the current period keep their stored
            // amounts, matched by date, and are not recomputed.
            if (actualsLineType != null)
            {
                currentPeriodCount = periods.Count(o => o.Max < currentPeriodStartDate);
                periodCount -= currentPeriodCount;
                currentItems = allocation.Items.Where(o => o.Date < currentPeriodStartDate).ToList().ToDictionary(k => k.Date, v => v.Amount.GetValueOrDefault());
                currentTotal = currentItems.Values.Sum();
            }

            decimal pointCount = getPointCount(curveType);
            decimal pointsPerPeriod = pointCount;
            decimal absoluteCurrentPoint = 1;
            if (numTotalPeriods > 0)
            {
                if (currentPeriodStartDate > startDate && actualsLineType != null)
                {
                    // Skips the curve points already used up. With 10 points over 12 months and
                    // the current period three months in, the start point is 1 + 30 / 12 = 3.5.
                    absoluteCurrentPoint += (pointCount * MonthDiff(startDate, currentPeriodStartDate)) / numTotalPeriods;
                }

                // Points per month. For example, 10 / 12 is about 0.833, so one period can
                // straddle two curve points.
                pointsPerPeriod = pointCount / numTotalPeriods;
            }

            // Sum of all curve weights Point1..PointN. A zero sum means the curve has no shape, so
            // nothing is distributed.
            decimal curveTotal = ((curveType == null) ? 1 : getPointTotals(1, pointCount + 1, curveType));
            if (curveTotal == 0)
            {
                return;
            }

            decimal currentPointsTotal = (currentPeriodCount == 0) ? 0 : getPointTotals(1, absoluteCurrentPoint, curveType);
            decimal totalPointValues = curveTotal;
            if (currentPeriodStartDate > dateRange.Min)
            {
                totalPointValues -= currentPointsTotal;
            }

            // Rescales so the remaining curve weights count as 100%. Each amount then becomes its
            // weight divided by totalPointValues, times the remaining total.
            decimal pointValueDivisor = (totalPointValues == 0) ? 1 : (curveTotal / totalPointValues);

            bool varianceIsApplied = false;

            for (int i = 0; i < periods.Count; i++)
            {
                Range<DateTime> period = periods[i];
                decimal amount = 0;
                // Compares the sign of the remaining total with the allocation amount. A flipped
                // sign means the amounts taken so far, or the variance, exceed the amount.
                bool varianceSignMatches = Math.Sign(total) == Math.Sign(allocation.Amount ?? 0);
                // get existing registered amounts for periods before the current period start date
                if (i < currentPeriodCount)
                {
                    // A missing date leaves amount at 0. The kept amount is removed from what
                    // remains to spread.
                    currentItems.TryGetValue(period.Min, out amount);
                    total -= amount;
                }
                else
                {
                    // put the variance in the current period if distributing into future periods not allowed
                    if (i == currentPeriodCount && allocation.AllowVariance != true && currentTotal > 0 && total != 0 &&
                        allocation.Amount.GetValueOrDefault() != 0)
                    {
                        // When kept amounts overshoot the amount and future variance is not
                        // allowed, the overshoot goes to Variance and the rest of the periods
                        // receive zero.
                        if (varianceSignMatches == false)
                        {
                            varianceIsApplied = true;
                            allocation.Variance = allocation.Variance + total;
                            originalTotal -= total;
                            total = 0;
                        }
                    }

                    // Actuals aren't distributed
                    if (period.Min >= startDate && !(lineCategory == Names.Actuals))
                    {
                        // Periods starting before startDate, and every period of an Actuals
                        // category line, stay at zero. Each other period takes its share of the
                        // curve, starting from absoluteCurrentPoint.
                        decimal curvePercentForPeriod = calculatePercentForPeriod(absoluteCurrentPoint, pointsPerPeriod, curveType, curveTotal);

                        //increment the current point by the pointsPerPeriod value (usually 1, ex. 24 months / 24 points)
                        // if we have value+variance none remaining for the future periods use the current period as the final period
                        // ex. starting in the current period. current total(value+variance) - current amount = 0
                        absoluteCurrentPoint += pointsPerPeriod;
                        // With no remaining curve weight, the whole remainder lands in this
                        // period.
                        if (totalPointValues == 0 && total != 0 &&
                            (varianceSignMatches == true || allocation.AllowVariance == true))
                        {
                            amount = total;
                            total = 0;
                        }
                        else
                        {
                            //assign the amount for the period
                            amount = curvePercentForPeriod * pointValueDivisor * total;
                            //round the amount
                            amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                }

                // Existing items are reused by position, so their order must match the periods;
                // any missing items are appended.
                AllocationItem item = allocation.Items.Skip(i).FirstOrDefault();
                if (item == null)
                {
                    item = new AllocationItem();
                    allocation.Add(item);
                }

                item.Date = period.Min;
                item.Amount = amount;
            }

            // keep the number of items  equal to the number of periods
            allocation.Items = allocation.Items.Take(periods.Count);

            // Workaround for rounding errors
            decimal rounding_error = originalTotal - allocation.Items.Sum(o => o.Amount.GetValueOrDefault());
            // Rounding each amount to cents leaves a residue against originalTotal. That residue
            // is added to one item so the items sum exactly.
            if (rounding_error != 0 && allocation.Items.Count() > 0)
            {
                // When the current period is at or after the end date, the residue goes to the
                // item dated at the current period start. Otherwise it goes to the last non-zero
                // item, or to the last item.
                AllocationItem allocationItem = currentPeriodStartDate >= endDate
                    ? allocation.Items.FirstOrDefault(o=> o.Date == currentPeriodStartDate)
                    : null;
                if (allocationItem == null)
                {
                    // apply to the last item where the amount is non-zero in the case of variance allocations
                    allocationItem = allocation.Items.LastOrDefault(i => i.Amount != 0) ??
                                     allocation.Items.LastOrDefault();
                }

                allocationItem.Amount += rounding_error;
            }

            // don't store variance if we didn't allocate it
            if (allocation.AllowVariance != true && varianceIsApplied == false)
            {
                allocation.Variance = 0;
            }
        }

        /// <summary>
        /// Counts calendar month boundaries and ignores days: 31 Jan to 1 Feb gives 1, and 1 Jan to
        /// 31 Jan gives 0. The result is negative when endDate precedes startDate.
        /// </summary>
        public static int MonthDiff(DateTime startDate, DateTime endDate)
        {
            return (endDate.Year * 12 + endDate.Month) - (startDate.Year * 12 + startDate.Month);
        }

        /// <summary>
        /// Returns Amount minus the sum of item amounts, counting null item amounts as 0. Returns
        /// null when Amount is null.
        /// </summary>
        public static decimal? CalculateVariance(Allocation allocation)
        {
            decimal total = allocation.Items.Sum(o => o.Amount.GetValueOrDefault());
            if (allocation.Amount != null)
            {
                return allocation.Amount - total;
            }

            return null;
        }

        /// <summary>
        /// Keeps entered items whose Date equals a period start, adds blank items for the other
        /// periods, and drops items on any other date. Variance becomes Amount minus the kept
        /// amounts, so Amount 100 with kept amounts 30 and 50 gives 20.
        /// </summary>
        private static void distributeManualAllocations(Allocation allocation, List<Range<DateTime>> periods)
        {
            List<AllocationItem> items = new List<AllocationItem>(periods.Count);
            decimal? total = allocation.Amount;
            foreach (Range<DateTime> period in periods)
            {
                AllocationItem item = allocation.Items.FirstOrDefault(o => o.Date == period.Min);
                if (item == null)
                {
                    item = new AllocationItem { Date = period.Min };
                }
                else
                {
                    total -= item.Amount.GetValueOrDefault();
                }

                items.Add(item);
            }

            allocation.Items = items;
            allocation.Variance = total;
        }

        private static long getPointCount(EntityData curveType)
        {
            return curveType.IntegerOrDefault(Names.PointCount, DefaultPointCount);
        }

        /// <summary>
        /// Sums the curve weights over [start, end); a start of 1 and an end of N+1 covers every
        /// point.
        /// </summary>
        private static decimal getPointTotals(decimal start, decimal end, EntityData curveType)
        {
            return calculatePercentForPeriod(start, (end - start), curveType);
        }

        /// <summary>
        /// Walks from currentPoint to currentPoint + pointsPerPeriod, weighting each PointK by the
        /// fraction of [K, K+1) that is covered. Missing points count as 0, and a width of zero or
        /// less returns 0.
        /// </summary>
        private static decimal calculatePercentForPeriod(decimal currentPoint, decimal pointsPerPeriod, EntityData curveType, decimal totalPointValues = 1)
        {
            //we iterate each point within the period as some straddle multiple points
            decimal totalPercentForPeriod = 0;
            decimal endPoint = currentPoint + pointsPerPeriod;

            while (currentPoint < endPoint)
            {
                // Example: starting at 1.5 with width 0.8, Point1 contributes 0.5 times its value
                // and Point2 contributes 0.3 times its value. The sum is then divided by
                // totalPointValues.
                int point = (int)currentPoint;
                decimal pointValue = curveType.DecimalOrDefault("Point" + point, 0);
                if ((int)endPoint == point)
                {
                    totalPercentForPeriod += (endPoint - currentPoint) * pointValue;
                    currentPoint = endPoint;
                }
                else
                {
                    totalPercentForPeriod += ((point + 1) - currentPoint) * pointValue;
                    currentPoint = point + 1;
                }
            }

            return totalPercentForPeriod / totalPointValues;
        }

        /// <summary>
        /// Yields the first day of every month from startDate's month through endDate's month,
        /// inclusive.
        /// </summary>
        private static IEnumerable<DateTime> generatePeriods(DateTime startDate, DateTime endDate,
            IEnumerable<EntityData> leafFinancialPeriods)
        {
            DateTime currentPeriod = new DateTime(startDate.Year, startDate.Month, 1);
            DateTime finalPeriod = new DateTime(endDate.Year, endDate.Month, 1);
            while (currentPeriod <= finalPeriod)
            {
                yield return currentPeriod;
                currentPeriod = currentPeriod.AddMonths(1);
            }
        }
    }
}
