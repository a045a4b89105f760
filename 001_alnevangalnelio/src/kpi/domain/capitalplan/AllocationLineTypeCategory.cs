using System;

namespace alnevan.galnelio.kpi.domain.capitalplan
{
    /// <summary>
    /// A static class representing the possible allocation line type categories that can be used.
    /// </summary>
    [Serializable]
    public static class AllocationLineTypeCategory
    {
        /// <summary>
        /// The category of budget type allocation lines.
        /// </summary>
        public const string Budget = "Budget";

        /// <summary>
        /// The category of expense type allocation lines
        /// </summary>
        public const string Expense = "Expense";

        /// <summary>
        /// The category of actual type allocation lines
        /// </summary>
        public const string Actuals = "Actuals";
    }
}
