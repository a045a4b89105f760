namespace alnevan.galnelio.hub.definition.visual.items;

using alnevan.galnelio.property;

/// <summary>
/// Represents an aggregate function for an <see cref="ItemsTree"/>.
/// </summary>
public abstract class ItemsTreeAggregate : Propertied
{
	/// <summary>
	/// Key under which the aggregate stores its iteration path.
	/// </summary>
	private static class Names
	{
		public const string Path = "Path";
	}

	/// <summary>
	/// Gets the type of the aggregate.
	/// </summary>
	public abstract ItemsTreeAggregateType AggregateType { get; }

	/// <summary>
	/// Gets the path from the item to iterate.
	/// </summary>
	/// <returns>The path of the <see cref="ItemsTreeAggregate"/> instance.</returns>
	public string? Path() => Properties.String(Names.Path);

	/// <summary>
	/// Sets the path from the item to iterate.
	/// </summary>
	/// <param name="path">The path to set.</param>
	/// <returns>The updated <see cref="ItemsTreeAggregate"/> instance.</returns>
	public ItemsTreeAggregate Path(string? path)
	{
		Properties.String(Names.Path, path);

		return this;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTreeAggregate"/> class.
	/// </summary>
	/// <param name="name">The name of the aggregate, such as Sum, Average, etc.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="name"/> is <c>null</c>.
	/// <br/>
	/// - or -<br/>
	/// If <paramref name="name"/> is an empty string.
	/// </exception>
	public ItemsTreeAggregate(string name) : base(name)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTreeAggregate"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public ItemsTreeAggregate(PropertyCollection properties) : base(properties)
	{
	}
}
