namespace alnevan.galnelio.hub.definition.visual.behavior;

using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

/// <summary>
/// Provides behavior for the AutoSum visual.
/// </summary>
public class AutoSumBehavior : VisualBehavior
{
	/// <summary>
	/// Contains the names of properties used in <see cref="AutoSumBehavior"/>
	/// class.
	/// </summary>
	internal static class Names
	{
		/// <summary>
		/// The auto-sum behavior.
		/// </summary>
		public const string AutoSum = nameof(AutoSum);

		/// <summary>
		/// The path to the other entity definition to inspect for autosum value
		/// candidates.
		/// </summary>
		public const string To = nameof(To);

		/// <summary>
		/// The set of interesting properties on the dependent entitydef where
		/// their values will be totaled for the source.
		/// </summary>
		public const string Attributes = nameof(Attributes);
	}

	/// <summary>
	/// Null until the first AddAttribute or a load. Attributes() returns an empty ordered
	/// collection meanwhile.
	/// </summary>
	private PathedAttributeCollection? _attributes;

	/// <summary>
	/// Gets the path to the other entity definition to inspect for autosum
	/// value candidates.
	/// </summary>
	/// <returns>The path to the other entity definition.</returns>
	public string? To() =>
		Properties.String(Names.To);

	/// <summary>
	/// Sets the path to the other entity definition to inspect for autosum
	/// value candidates.
	/// </summary>
	/// <param name="to">The value to use in the operation.</param>
	/// <returns>
	/// The current <see cref="AutoSumBehavior"/> instance.
	/// </returns>
	public AutoSumBehavior To(string? to)
	{
		Properties.String(Names.To, to);

		return this;
	}

	/// <summary>
	/// Gets all of the attributes associated with the autosum from the
	/// dependent entitydef.
	/// </summary>
	/// <returns>
	/// All of the attributes associated with the autosum from the dependent
	/// entity def.
	/// </returns>
	public IOrdered<PathedAttribute> Attributes() =>
		_attributes ??
		OrderedHelper<PathedAttribute>.Empty;

	/// <summary>
	/// Adds an attribute to the set of other entitydef fields to consider.
	/// </summary>
	/// <param name="attribute">The attribute to be added.</param>
	/// <returns>
	/// The current <see cref="AutoSumBehavior"/> instance.
	/// </returns>
	public AutoSumBehavior AddAttribute(PathedAttribute attribute)
	{
		// Creates the "Attributes" section on first add. Later adds append to it.
		if (_attributes is null)
		{
			_attributes = new PathedAttributeCollection(
				Properties.New(Names.Attributes));
		}

		_attributes.Add(attribute);

		return this;
	}

	/// <summary>
	/// Removes an attribute from the set of attributes to consider.
	/// </summary>
	/// <param name="attribute">The attribute to remove.</param>
	/// <returns>
	/// The current <see cref="AutoSumBehavior"/> instance.
	/// </returns>
	public AutoSumBehavior RemoveAttribute(PathedAttribute attribute)
	{
		// Does nothing when no attributes exist, and does not create a section.
		_attributes?.Remove(attribute);

		return this;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="AutoSumBehavior"/>
	/// class.
	/// </summary>
	public AutoSumBehavior() : base(Names.AutoSum)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="AutoSumBehavior"/> class
	/// using the specified property.
	/// </summary>
	/// <param name="properties">
	/// The propertype containing name and value information.
	/// </param>
	public AutoSumBehavior(PropertyCollection properties) : base(properties)
	{
	}

	/// <inheritdoc/>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		// Only the attribute list needs rewrapping. To is read directly from the properties on
		// each call.
		var attributes = Properties.Properties(Names.Attributes);

		if (attributes is not null)
		{
			_attributes = new PathedAttributeCollection(attributes);
		}
	}
}
