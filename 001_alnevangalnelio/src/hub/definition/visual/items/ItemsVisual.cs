namespace alnevan.galnelio.hub.definition.visual.items;

using System;
using alnevan.galnelio.property;

/// <summary>
/// The abstract base class for all visual items in a <see cref="ItemsView"/>.
/// </summary>
public abstract class ItemsVisual : Propertied
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsVisual"/> class.
	/// </summary>
	/// <param name="name">The name of the visual item, such as Column, Action, Tree, etc.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="name"/> is <c>null</c>.
	/// <br/>
	/// - or -<br/>
	/// If <paramref name="name"/> is an empty string.
	/// </exception>
	public ItemsVisual(string name) : base(name) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsVisual"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="alnevan.galnelio.property.PropertyCollection"/> containing the properties to be set for the <see cref="ItemsVisual"/> instance.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public ItemsVisual(PropertyCollection properties) : base(properties) { }

	/// <summary>
	/// Public entry point that delegates to the overridable culturize step. Subclasses with nothing
	/// to translate inherit a no-op.
	/// </summary>
	public void Culturize(Func<string, string> tokenizer)
	{
		culturize(tokenizer);
	}

	/// <summary>
	/// Culturizes any resource-tokens in any strings of the visual.
	/// </summary>
	/// <param name="tokenizer">A function that combines a resource identifier with a type.</param>
	protected virtual void culturize(Func<string, string> tokenizer)
	{
	}
}
