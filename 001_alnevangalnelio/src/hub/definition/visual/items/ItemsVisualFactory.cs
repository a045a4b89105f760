namespace alnevan.galnelio.hub.definition.visual.items;

using System;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;

/// <summary>
/// Provides methods for creating any type of <see cref="ItemsVisual"/> using their corresponding
/// (probably loaded) <see cref="PropertyCollection"/>.
///
/// <para>This class should be updated as new types are added.</para>
/// </summary>
public static class ItemsVisualFactory
{
	/// <summary>
	/// Creates a <see cref="ItemsVisual"/> instance corresponding to the given property collection.
	///
	/// <para>
	/// For example, if the property collection type is a <c>Tree</c>, then a
	/// <see cref="ItemsTree"/> instance is created.
	/// </para>
	/// </summary>
	/// <param name="properties">The property collection to use to dispatch the creation process.</param>
	/// <returns>
	/// An <see cref="ItemsVisual"/> instance, or derivation, that correspondes to the 
	/// <see cref="PropertyCollection.PropertyName"/> of the passed-in <paramref name="properties"/>
	/// argument, or <c>null</c> if the property collection type was unknown.
	/// </returns>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
#pragma warning disable CS8603 // Possible null reference return.
	public static ItemsVisual? Create(PropertyCollection properties) => properties.PropertyName switch
	{
		ItemsTree.Names.Tree => new ItemsTree(properties),
		_ => null
	};
}
#pragma warning restore CS8603 // Possible null reference return.
