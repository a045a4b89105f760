namespace alnevan.galnelio.hub.definition.visual.items;

using System;
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;

/// <summary>
/// Represents an items visual that allows a new person to be added to the associated entity.
/// </summary>
[Bindable(true)]
public class PersonAdd : ItemsAdd
{
	/// <summary>
	/// Defines the names of properties used in the <see cref="PersonAdd"/> class.
	/// </summary>
	public class Names
	{
		/// <summary>
		/// The constructor passes this value as the stored name of the visual.
		/// </summary>
		public const string PersonAdd = nameof(PersonAdd);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="PersonAdd"/> class.
	/// </summary>
	public PersonAdd() : base(Names.PersonAdd)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="PersonAdd"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public PersonAdd(PropertyCollection properties) : base(properties)
	{
	}
}
