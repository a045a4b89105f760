/*
 * Holds capital-plan allocation data. An Allocation is one dated amount with optional notes and a
 * list of AllocationItem entries. An AllocationLineage groups allocations under one owner and one
 * linked entity. Both classes keep their list in a private field that stays null until it is set
 * or added to, and their getters return an empty sequence in that case. HasData decides whether an
 * allocation carries anything worth keeping, falling back on HasNonZeroAmounts to check the
 * allocation's own amount and then its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.kpi.domain.allocations;

namespace alnevan.galnelio.kpi.domain.capitalplan
{
    public  class Allocation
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
        public string CommentEntityIds { get; set; }
        public string Notes { get; set; }
        public long? ForecastCurveEntityId { get; set; }
        /// <summary>
        /// The setter copies the incoming sequence into a new list, so later changes to the
        /// caller's collection do not show here.
        /// </summary>
        public IEnumerable<AllocationItem> Items { get => _items ?? Enumerable.Empty<AllocationItem>(); set => _items = value.ToList(); }

        /// <summary>
        /// Creates the list on the first add, so an allocation that never gets items keeps no list
        /// at all.
        /// </summary>
        public void Add(AllocationItem item)
        {
            if (_items is null)
            {
                _items = new List<AllocationItem>();
            }

            _items.Add(item);
        }
        public bool HasData()
        {
            // The lifted comparisons return false for a null date, so an unset date does not
            // count, and neither does a date equal to DateTime.MinValue. An empty string in
            // CommentEntityIds or Notes does count, because only null is excluded. Example: both
            // dates null, both texts null, Amount 0 and one item with Amount 5 gives true through
            // HasNonZeroAmounts.
            return StartDate > DateTime.MinValue 
                   || EndDate > DateTime.MinValue 
                   || CommentEntityIds != null 
                   || Notes != null 
                   || HasNonZeroAmounts();
        }

        /// <summary>
        /// A null Amount counts as 0. Items never yields null, so the null check always passes.
        /// </summary>
        public bool HasNonZeroAmounts()
        {
            // Only a zero or null own Amount makes the items worth checking. Any nonzero Amount,
            // negative included, returns true at once.
            if (Amount.GetValueOrDefault() == 0)
            {
                return Items?.Any(o => o.Amount.GetValueOrDefault() != 0) ?? false;
            }

            return true;
        }
    }

    public class AllocationLineage
    {
        private List<Allocation> _allocations;

        public long Id { get; set; }
        public long? ParentId { get; set; }
        public long OwnerEntityId { get; set; }
        public long LinkedPartitionEntityId { get; set; }
        public long LinkedEntityId { get; set; }
        public string LinkedEntityDefName { get; set; }
        public string Description { get; set; }
        public bool IsSummary { get; set; }
        public long? ScheduleItemEntityId { get; set; }
        public IEnumerable<Allocation> Allocations
        {
            get => _allocations ?? Enumerable.Empty<Allocation>();
            // Unlike Allocation.Items, assigning null here is accepted: the field stays null and
            // reads back as an empty sequence.
            set => _allocations = value?.ToList();
        }
    }
}
