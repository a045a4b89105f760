namespace alnevan.galnelio.hub.definition.visual.items;

using alnevan.galnelio.property;

/// <summary>
/// Represents a collection of <see cref="ItemsTreeAggregate"/> objects.
/// </summary>
public class ItemsTreeAggregateCollection : PropertiedCollection<ItemsTreeAggregate>
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTreeAggregateCollection"/> class.
	/// </summary>
	/// <param name="name">The name of the collection.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="name"/> is <c>null</c>.
	/// <br/>
	/// - or -<br/>
	/// If <paramref name="name"/> is an empty string.
	/// </exception>
	public ItemsTreeAggregateCollection(string name) : base(name, createAggregate)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTreeAggregateCollection"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public ItemsTreeAggregateCollection(PropertyCollection properties) : base(properties, createAggregate)
	{
	}

	/// <summary>
	/// Chooses the concrete aggregate from the stored property name. Only "Sum" is recognised; any
	/// other name yields null.
	/// </summary>
	private static ItemsTreeAggregate? createAggregate(PropertyCollection properties) => properties.PropertyName switch
	{
		ItemsTreeAggregateSum.Names.Sum => new ItemsTreeAggregateSum(properties),
		_ => null,
	};
}
