namespace alnevan.galnelio.hub.definition.visual.items;

using System;
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;

/// <summary>
/// Represents an items visual that allows a new signer to be added to the associated entity.
/// </summary>
[Bindable(true)]
public class SignatureAdd : ItemsAdd
{
	/// <summary>
	/// Defines the names of properties used in the <see cref="SignatureAdd"/> class.
	/// </summary>
	public class Names
	{
		/// <summary>
		/// The constructor passes this value as the stored name of the visual.
		/// </summary>
		public const string SignatureAdd = nameof(SignatureAdd);
	}

	/// <summary>
	/// Gets whether the same signer may be added more than once.
	/// </summary>
	/// <returns>The stored setting, or <c>null</c> when it is not set.</returns>
	public bool? AllowDuplicates() => Properties.BoolOrDefault("AllowDuplicates");

	/// <summary>
	/// Sets whether the same signer may be added more than once.
	/// </summary>
	/// <param name="allowDuplicates">The setting to store.</param>
	/// <returns>The updated <see cref="SignatureAdd"/> instance.</returns>
	public SignatureAdd AllowDuplicates(bool? allowDuplicates)
	{
		// Passing null stores the unset state, which the getter reports as null.
		Properties.Bool("AllowDuplicates", allowDuplicates);

		return this;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SignatureAdd"/> class.
	/// </summary>
	public SignatureAdd() : base(Names.SignatureAdd)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SignatureAdd"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public SignatureAdd(PropertyCollection properties) : base(properties)
	{
	}
}
