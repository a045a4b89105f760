/*
 * Fills the base class's default fields with the alnevan_ClientContract, ClientContractChangeOrder
 * and FundingChangeRequest entity definitions and with Budget-prefixed attribute and cost unit
 * names. Its Names-suffixed output attribute defaults match those of
 * ExpenseContractCalculationsProcessor. Which change-related flags default on depends on the
 * CalculationType readable when the constructor runs.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.hub.query.match;

namespace alnevan.galnelio.hub.query.processor
{
    public class FundingContractCalculationsProcessor : ContractCalculationsProcessor<FundingContractCalculationsProcessor>
    {
        private static class Names
        {
            public const string FundingContractCalculations = "FundingContractCalculations";
        }

        protected override void SetDefaults()
        {
            _defaultContractEntityDef = "alnevan_ClientContract.ClientContract";
            _defaultChangeOrderEntityDef = "alnevan_ClientContractChangeOrder.ClientContractChangeOrder";
            // Both contract attribute paths are "ClientContract" here, where the expense processor
            // uses "Contract".
            _defaultChangeOrderEntityDefContractAttributePath = "ClientContract";
            _defaultChangeRequestEntityDef = "alnevan_FundingChangeRequest.FundingChangeRequest";
            _defaultChangeRequestEntityDefContractAttributePath = "ClientContract";
            _defaultCurrentCostUnitName = "BudgetCurrent";
            _defaultItemsTotalAttributePaths = "BudgetItemsTotalTotalValue";
            _defaultContractItemsTotalAttributePaths = "BudgetItemsTotalTotalValue";
            // The original amount path and cost unit name are the BudgetContractApproved ones, in
            // the place where the expense processor uses its CostOriginal names.
            _defaultContractOriginalAmountAttributePaths = "BudgetContractApprovedTotalValue";
            _defaultContractOriginalCostUnitNames = "BudgetContractApproved";
            _defaultChangeOrderCostUnitNames = "BudgetApprovedChanges";

            _defaultContractItemsTotalAttributeNames = "ContractItemsTotalAmount";
            _defaultOriginalContractAmountAttributeNames = "OriginalContractAmount";
            _defaultCurrentContractAmountAttributeNames = "CurrentContractAmount";
            _defaultApprovedChangesAmountAttributeNames = "ApprovedChangesAmount";
            _defaultGrossContractTotalAmountAttributeNames = "ContractGrossTotalAmount";
            _defaultExecutedChangesAmountAttributeNames = "ExecutedChangesAmount";
            _defaultExecutedChangesContractAmountAttributeNames = "ExecutedChangesContractAmount";

            _defaultCalculateGrossTotal = true;
            // Example: built from a collection whose CalculationType is ChangeOrder,
            // CalculatePreviouslyApprovedChanges() and CalculateExecutedChanges() both return true
            // unless false is stored. Built with the parameterless constructor, both return false.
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
        /// The name string matches ProcessorCollection's "FundingContractCalculations" case, so a
        /// stored processor of this kind is rebuilt as this type.
        /// </summary>
        public FundingContractCalculationsProcessor() : base(Names.FundingContractCalculations) { }
        public FundingContractCalculationsProcessor(PropertyCollection properties) : base(properties) { }
    }
}
