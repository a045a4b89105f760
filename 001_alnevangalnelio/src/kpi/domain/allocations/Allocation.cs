/*
 * Holds one allocation of an amount over an optional date range, with an optional variance and a
 * list of dated items, and reports whether it carries any data. Items and Add share one private
 * list created on first use, so an allocation with no items reads as empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class Allocation
    {
        private List<AllocationItem> _items;

        public long Id { get; set; }

        public long OwnerEntityId { get; set; }

        public long AllocationLineageId { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? CurrentPeriodStartDate { get; set; }

        public decimal? Amount { get; set; }

        public decimal? Variance { get; set; }

        public bool? AllowVariance { get; set; }

        /// <summary>
        /// Null only when both Amount and Variance are null; otherwise a missing side counts as
        /// zero, so Amount 100 with Variance null gives 100, and Amount null with Variance 10 gives
        /// -10.
        /// </summary>
        public decimal? RevisedAmount => Amount == null && Variance == null ? (decimal?)null : Amount.GetValueOrDefault() - Variance.GetValueOrDefault();

        public string CommentEntityIds { get; set; }

        public string Notes { get; set; }

        public long? ForecastCurveEntityId { get; set; }

        public long? ForecastTypeLineTypeEntityId { get; set; }

        public bool IsModified { get; set; }

        public IEnumerable<AllocationItem> Items
        {
            get => _items ?? Enumerable.Empty<AllocationItem>();
            set => _items = value?.ToList();
        }

        public void Add(AllocationItem item)
        {
            if (_items == null)
            {
                _items = new List<AllocationItem>();
            }

            _items.Add(item);
        }

        public bool HasData()
        {
            // A null date compares false with MinValue, so only a set date counts; Amount 0 with
            // one item of 5 still returns true through HasNonZeroAmounts.
            return StartDate > DateTime.MinValue ||
                EndDate > DateTime.MinValue ||
                CommentEntityIds != null ||
                Notes != null ||
                AllowVariance == true ||
                HasNonZeroAmounts();
        }

        public bool HasNonZeroAmounts()
        {
            return Amount.GetValueOrDefault() != 0m ? true : Items?.Any(o => o.Amount.GetValueOrDefault() != 0m) == true;
        }
    }
}
