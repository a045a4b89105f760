namespace alnevan.galnelio.hub.definition.visual.items;

using alnevan.galnelio.property;

/// <summary>
/// Represents an aggregated sum for a set of values.
/// </summary>
public class ItemsTreeAggregateSum : ItemsTreeAggregate
{
	/// <summary>
	/// Gets the type of the aggregate.
	/// </summary>
	public override ItemsTreeAggregateType AggregateType => ItemsTreeAggregateType.Sum;

	/// <summary>
	/// The stored name equals the enum member name "Sum". The collection factory matches on this
	/// value, so the two must stay in step.
	/// </summary>
	internal static class Names
	{
		public const string Sum = nameof(ItemsTreeAggregateType.Sum);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTreeAggregateSum"/> class.
	/// </summary>
	public ItemsTreeAggregateSum() : base(Names.Sum) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTreeAggregateSum"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public ItemsTreeAggregateSum(PropertyCollection properties) : base(properties) { }
}
