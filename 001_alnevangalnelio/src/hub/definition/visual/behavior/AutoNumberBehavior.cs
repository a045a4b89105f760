namespace alnevan.galnelio.hub.definition.visual.behavior;

using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

/// <summary>
/// Provides behavior for the AutoNumber visual.
/// </summary>
public class AutoNumberBehavior : VisualBehavior
{
	/// <summary>
	/// Contains the names of properties used in <see cref="AutoNumberBehavior"/> class.
	/// </summary>
	public static class Names
	{
		/// <summary>
		/// The auto-number behavior.
		/// </summary>
		public const string AutoNumber = nameof(AutoNumber);

		/// <summary>
		/// The list of defaults for dependent auto-numbers.
		/// </summary>
		public const string DependentAutoNumberDefaults = "DependentAutoNumberDefaults";
	}

	/// <summary>
	/// Null until the first add or load. The getter returns an empty ordered collection meanwhile.
	/// </summary>
	private PropertiedCollection<AutoNumberDefaults>? _dependentAutoNumberDefaults;

	/// <summary>
	/// Initializes a new instance of the <see cref="AutoNumberBehavior"/> class.
	/// </summary>
	public AutoNumberBehavior() : base(Names.AutoNumber)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="AutoNumberBehavior"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public AutoNumberBehavior(PropertyCollection properties) : base(properties)
	{
	}

	/// <summary>
	/// Gets all default values used to populate an auto-number when it is created from the 
	/// current one. This is called a Related auto-number in the UC.
	/// </summary>
	/// <returns>All default values.</returns>
	public IOrdered<AutoNumberDefaults> DependentAutoNumberDefaults() => 
		_dependentAutoNumberDefaults ??
		OrderedHelper<AutoNumberDefaults>.Empty;

	/// <summary>
	/// Adds a default value used to populate an auto-number when it is created from the current
    /// one. This is called a Related auto-number in the UC.
	/// </summary>
	/// <param name="defaults">The default value to use when the auto-number is created.</param>
	/// <returns>The current instance.</returns>
	public AutoNumberBehavior DependentAutoNumberDefaults(
		AutoNumberDefaults defaults)
	{
		// Creates the stored section on first add only. Later calls append, so the defaults keep
		// the order in which they were added.
		if (_dependentAutoNumberDefaults is null)
		{
			_dependentAutoNumberDefaults = 
				new PropertiedCollection<AutoNumberDefaults>(
					Properties.New(Names.DependentAutoNumberDefaults));
		}

		_dependentAutoNumberDefaults.Add(defaults);

		return this;
	}

	/// <inheritdoc/>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		// A missing section leaves the field null rather than creating an empty stored section.
		var dependentAutoNumberDefaults = Properties.Properties(
			Names.DependentAutoNumberDefaults);

		if (dependentAutoNumberDefaults is not null)
		{
			_dependentAutoNumberDefaults = 
				new PropertiedCollection<AutoNumberDefaults>(
					dependentAutoNumberDefaults);
		}
	}
}
