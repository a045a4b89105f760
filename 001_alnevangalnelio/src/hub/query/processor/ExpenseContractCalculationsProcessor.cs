/*
 * Fills the base class's default fields with the alnevan_Contract, ContractChangeOrder and
 * ContractChangeRequest entity definitions and with Cost-prefixed attribute and cost unit names.
 * The defaults it picks for the two change-related flags depend on the CalculationType readable at
 * construction time.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.query.match;

namespace alnevan.galnelio.hub.query.processor
{
    public class ExpenseContractCalculationsProcessor : ContractCalculationsProcessor<ExpenseContractCalculationsProcessor>
    {
        /// <summary>
        /// This private Names hides the base class's protected Names inside this class, so Names
        /// here refers only to this processor's own name constant.
        /// </summary>
        private static class Names
        {
            public const string ExpenseContractCalculations = "ExpenseContractCalculations";
        }

        /// <summary>
        /// Runs from the base constructor, so the values set here apply as soon as the object
        /// exists. Any default not assigned here stays null in the base class.
        /// </summary>
        protected override void SetDefaults()
        {
            _defaultContractEntityDef = "alnevan_Contract.Contract";
            _defaultChangeOrderEntityDef = "alnevan_ContractChangeOrder.ContractChangeOrder";
            _defaultChangeOrderEntityDefContractAttributePath = "Contract";
            _defaultChangeRequestEntityDef = "alnevan_ContractChangeRequest.ContractChangeRequest";
            _defaultChangeRequestEntityDefContractAttributePath = "Contract";
            _defaultCurrentCostUnitName = "CostCurrent";
            _defaultItemsTotalAttributePaths = "CostItemsTotalTotalValue";
            _defaultContractItemsTotalAttributePaths = "CostItemsTotalTotalValue";
            _defaultContractOriginalAmountAttributePaths = "CostOriginalTotalValue";
            _defaultContractOriginalCostUnitNames = "CostOriginal";
            _defaultChangeOrderCostUnitNames = "CostApprovedChanges";

            _defaultContractItemsTotalAttributeNames = "ContractItemsTotalAmount";
            _defaultOriginalContractAmountAttributeNames = "OriginalContractAmount";
            _defaultCurrentContractAmountAttributeNames = "CurrentContractAmount";
            _defaultApprovedChangesAmountAttributeNames = "ApprovedChangesAmount";
            _defaultGrossContractTotalAmountAttributeNames = "ContractGrossTotalAmount";
            _defaultExecutedChangesAmountAttributeNames = "ExecutedChangesAmount";
            _defaultExecutedChangesContractAmountAttributeNames = "ExecutedChangesContractAmount";

            _defaultCalculateGrossTotal = true;
            // CalculationType() reads the stored value, or Contract when none is stored. Only
            // ChangeOrder turns both flags on; a value with no case here leaves the base
            // initializers in place (previously approved changes false, executed changes true).
            switch (CalculationType())
            {
                case ContractCalculationType.Contract:
                    _defaultCalculatePreviouslyApprovedChanges = false;
                    _defaultCalculateExecutedChanges = false;
                    break;
                case ContractCalculationType.ChangeOrder:
                    _defaultCalculatePreviouslyApprovedChanges = true;
                    _defaultCalculateExecutedChanges = true;
                    break;
                case ContractCalculationType.ChangeRequest:
                    _defaultCalculatePreviouslyApprovedChanges = false;
                    _defaultCalculateExecutedChanges = false;
                    break;
            }
        }

        /// <summary>
        /// Passes "ExpenseContractCalculations", the same string that ProcessorCollection's factory
        /// switches on to rebuild this type.
        /// </summary>
        public ExpenseContractCalculationsProcessor() : base(Names.ExpenseContractCalculations) { }
        public ExpenseContractCalculationsProcessor(PropertyCollection properties) : base(properties) { }
    }
}
