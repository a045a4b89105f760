/*
 * Mirrors an allocation with line type and curve type strings, dates, amount, variance and dated
 * items, and reports whether it holds data. Items and Add share one private list created on first
 * use, so reading Items never yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class AllocationReference
    {
        #region Fields

        private List<AllocationItem> _items;

        #endregion

        #region Properties

        public long Id { get; set; }

        public long AllocationLineageId { get; set; }

        public string LineType { get; set; }

        public string CurveType { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public decimal? Amount { get; set; }

        public decimal? Variance { get; set; }

        public bool? AllowVariance { get; set; }

        /// <summary>
        /// Amount 50 with Variance 20 gives 30; a null side counts as zero, and only both null
        /// gives null.
        /// </summary>
        public decimal? RevisedAmount => Amount == null && Variance == null ? (decimal?)null : Amount.GetValueOrDefault() - Variance.GetValueOrDefault();

        public IEnumerable<AllocationItem> Items
        {
            get => _items ?? Enumerable.Empty<AllocationItem>();
            set => _items = value?.ToList();
        }

        #endregion

        #region Functions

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
            // Unlike Allocation.HasData, notes, comments and the variance flag are not checked
            // here; a null date compares false, so only a set date or a nonzero amount returns
            // true.
            return StartDate > DateTime.MinValue ||
                EndDate > DateTime.MinValue ||
                HasNonZeroAmounts();
        }

        public bool HasNonZeroAmounts()
        {
            return Amount.GetValueOrDefault() != 0m ? true : Items?.Any(o => o.Amount.GetValueOrDefault() != 0m) == true;
        }

        #endregion
    }
}
