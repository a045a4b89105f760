/*
 * Condition of type "WorkBreakdown" that derives from Condition directly rather than
 * TypeCondition; its only setting is an optional segment count kept in the Properties bag.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    [Bindable(true)]
    public class WorkBreakdownCondition : Condition
    {
        [Bindable(true)]
        public int? HavingSegments()
        {
            // IntOrDefault is called without a fallback value, so this getter supplies no default
            // count.
            return Properties.IntOrDefault(Names.HavingSegments);
        }

        public WorkBreakdownCondition HavingSegments(int? havingSegments)
        {
            Properties.Int(Names.HavingSegments, havingSegments);
            return this;
        }

        public WorkBreakdownCondition() : base("WorkBreakdown")
        { }

        public WorkBreakdownCondition(PropertyCollection properties) : base(properties) { }

        private static class Names
        {
            public static readonly string HavingSegments = "HavingSegments";
        }
    }
}
