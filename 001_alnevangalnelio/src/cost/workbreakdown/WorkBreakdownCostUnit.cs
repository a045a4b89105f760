/*
 * Holds a cost unit's own amount and its rolled-up amount under the unit's name.
 */
namespace alnevan.galnelio.cost.workbreakdown
{
	public class WorkBreakdownCostUnit
	{
		public WorkBreakdownCostUnit(){}

		public WorkBreakdownCostUnit(string costUnitName)
		{
			CostUnitName = costUnitName;
		}

		public WorkBreakdownCostUnit(string costUnitName, decimal amount, decimal rollupAmount)
		{
			CostUnitName = costUnitName;
			Amount = amount;
			RollupAmount = rollupAmount;
		}

		public string CostUnitName { get; set; }

		public decimal Amount { get; set; }

		public decimal RollupAmount { get; set; }

		/// <summary>
		/// Computed on each read and never stored; for example, Amount 10 and RollupAmount 2.5 give
		/// 12.5. Both amounts stay at 0 with the first two constructors.
		/// </summary>
		public decimal TotalAmount { get { return Amount + RollupAmount; } }
	}
}
