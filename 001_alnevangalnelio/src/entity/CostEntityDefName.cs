namespace alnevan.galnelio.entity
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Defines the cost record (entity definition) names.
    /// </summary>
    public static class CostEntityDefName
    {
        /// <summary>
        /// alnevan_ClientContractInvoice.ClientContractInvoice
        /// </summary>
        public const string ClientContractInvoiceEntityDefName = "alnevan_ClientContractInvoice.ClientContractInvoice";

        /// <summary>
        /// alnevan_ClientContractInvoice.ClientContractInvoiceItem
        /// </summary>
        public const string ClientContractInvoiceItemEntityDefName = "alnevan_ClientContractInvoice.ClientContractInvoiceItem";

        /// <summary>
        /// alnevan_Contract.Contract
        /// </summary>
        public const string ContractEntityDefName = "alnevan_Contract.Contract";

        /// <summary>
        /// alnevan_Contract.ContractItem
        /// </summary>
        public const string ContractItemEntityDefName = "alnevan_Contract.ContractItem";

        /// <summary>
        /// alnevan_ContractInvoice.ContractInvoice
        /// </summary>
        public const string ContractInvoiceEntityDefName = "alnevan_ContractInvoice.ContractInvoice";

        /// <summary>
        /// alnevan_ContractInvoice.ContractInvoiceItem
        /// </summary>
        public const string ContractInvoiceItemEntityDefName = "alnevan_ContractInvoice.ContractInvoiceItem";

        /// <summary>
        /// alnevan_FundingBudget.FundingBudget
        /// </summary>
        public const string FundingBudgetEntityDefName = "alnevan_FundingBudget.FundingBudget";

        /// <summary>
        /// alnevan_FundingBudget.FundingBudgetItem
        /// </summary>
        public const string FundingBudgetItemEntityDefName = "alnevan_FundingBudget.FundingBudgetItem";

        /// <summary>
        /// alnevan_PlanningBudget.PlanningBudget
        /// </summary>
        public const string PlanningBudgetEntityDefName = "alnevan_PlanningBudget.PlanningBudget";

        /// <summary>
        /// alnevan_PlanningBudget.PlanningBudgetItem
        /// </summary>
        public const string PlanningBudgetItemEntityDefName = "alnevan_PlanningBudget.PlanningBudgetItem";
    }
}
