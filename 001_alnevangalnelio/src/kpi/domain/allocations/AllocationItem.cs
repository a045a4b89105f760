/*
 * One dated amount within an allocation; ToString joins Id, Date and Amount with commas, leaving
 * Amount blank when null.
 */
using System;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class AllocationItem
    {
        public long Id { get; set; }

        public DateTime Date { get; set; }

        public decimal? Amount { get; set; }

        public override string ToString()
        {
            return string.Format("{0},{1},{2}", Id, Date, Amount);
        }
    }
}
