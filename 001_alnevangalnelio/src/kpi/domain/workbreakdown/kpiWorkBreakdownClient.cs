/*
 * Data classes for a work breakdown listing: ListWorkBreakdown holds Items, each with units and
 * budget items, and SegmentDefinitionMap pairs an old entity id with a new one.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.workbreakdown
{
    public class BudgetItem
    {
        public string name { get; set; }
        public decimal? quantity { get; set; }
        public decimal? unitValue { get; set; }
        public decimal? totalValue { get; set; }
    }

    public class Item
    {
        public long id { get; set; }
        public string itemkey { get; set; }
        public string code { get; set; }
        public string description { get; set; }

        public List<ItemUnit> units { get; set; }

        public List<BudgetItem> budgetItems { get; set; }

        /// <summary>
        /// Starts both lists empty, so callers can append to a new Item without null checks.
        /// </summary>
        public Item()
        {
            units = new List<ItemUnit>();
            budgetItems = new List<BudgetItem>();
        }
    }

    public class ItemUnit
    {
        public string name { get; set; }
        public decimal? total { get; set; }
    }


    public class ListWorkBreakdown
    {
        public List<Item> items { get; set; }

        /// <summary>
        /// Likewise, a new listing starts with an empty items list rather than null.
        /// </summary>
        public ListWorkBreakdown()
        {
            this.items = new List<Item>();
        }
    }

    public class SegmentDefinitionMap
    {
        public long oldEntityId { get; set; }
        public long newEntityId { get; set; }
    }
}
