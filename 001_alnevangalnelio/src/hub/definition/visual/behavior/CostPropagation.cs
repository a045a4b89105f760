namespace alnevan.galnelio.hub.definition.visual.behavior;

using System;
using alnevan.generators;
using alnevan.galnelio.property;

/// <summary>
/// Defines how, or not, a specific field should be applied up or down the item hierarchy.
/// 
/// <para>
/// You can use this definition to define how, or not, a field's value should be automatically
/// propagated up the item hierarchy. For example, when the quantity for an item is changed, it
/// might make sense to also update the quantity of the parent item. You can even specify whether
/// or not to multiply the the quantity amount up the hierarchy as well; only the parent 
/// quantity or all child quantities are also updated based on this configuration.
/// </para>
/// </summary>
public abstract class CostPropagation : Propertied
{
	/// <summary>
	/// Initializes a new instance of the <see cref="CostPropagation"/> class.
	/// </summary>
	/// <param name="name">The name of the propagation object.</param>
	public CostPropagation(string name) : base(name)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="CostPropagation"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public CostPropagation(PropertyCollection properties) : base(properties)
	{
	}
}
