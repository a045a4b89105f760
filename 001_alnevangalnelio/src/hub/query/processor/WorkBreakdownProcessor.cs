/*
 * Processor named "WorkBreakdown" with two flags, each stored under its own key and reading false
 * when no value has been stored.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.processor
{
    public class WorkBreakdownProcessor : Processor
    {
        private static class Names
        {
            public const string WorkBreakdown = "WorkBreakdown";
            public const string VerifyCostItemStatus = "VerifyCostItemStatus";
            public const string PopulateFixedBudgetItems = "PopulateFixedBudgetItems";
        }

        public bool VerifyCostItemStatus()
        {
            // The false passed to BoolOrDefault is what an unset key yields; storing true through
            // the setter turns the check on.
            return Properties.BoolOrDefault(WorkBreakdownProcessor.Names.VerifyCostItemStatus, false).Value;
        }

        public WorkBreakdownProcessor VerifyCostItemStatus(bool verifyCostItemStatus)
        {
            Properties.Bool(WorkBreakdownProcessor.Names.VerifyCostItemStatus, verifyCostItemStatus);
            return this;
        }

        public bool PopulateFixedBudgetItems()
        {
            // Follows the same rule as VerifyCostItemStatus: false unless true has been stored.
            return Properties.BoolOrDefault(WorkBreakdownProcessor.Names.PopulateFixedBudgetItems, false).Value;
        }

        public WorkBreakdownProcessor PopulateFixedBudgetItems(bool populateFixedBudgetItems)
        {
            Properties.Bool(WorkBreakdownProcessor.Names.PopulateFixedBudgetItems, populateFixedBudgetItems);
            return this;
        }

        /* CONSTRUCTORS */
        public WorkBreakdownProcessor() : base(WorkBreakdownProcessor.Names.WorkBreakdown) { }
        /// <summary>
        /// ProcessorCollection uses this constructor when an entry is named "WorkBreakdown".
        /// </summary>
        public WorkBreakdownProcessor(PropertyCollection properties) : base(properties) { }
    }
}
