namespace alnevan.galnelio.entity.cost
{
	/// <summary>
	///     Different algorithms for roll-ups of composite CostItems
	/// </summary>
	public enum EntityDefCompositeTotaling
	{
		/// <summary>
		///     Totals against a composite CostItem are summ of children
		/// </summary>
		Default,

		/// <summary>
		///     Totals against a composite CostItem are summ of children and decimal place is accounted for
		/// </summary>
		Sum,

		/// <summary>
		///     Totals against a composite CostItem are just sequence numbers (as strings)
		/// </summary>
		Sequenced
	}
}
