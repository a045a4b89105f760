namespace alnevan.galnelio.hub.definition.visual.behavior;

using System;
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.cost.feature.configuration;
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

/// <summary>
/// Provides behavior for the Cost visual.
/// </summary>
[Bindable(true)]
public class CostBehavior : VisualBehavior, IBuild, ICostConfigurationProvider<CostBehavior>, ICostConfigurationValueProvider
{
	#region Details

	/// <summary>
	/// Contains the names of properties used in <see cref="CostBehavior"/> class.
	/// </summary>
	public static class Names
	{
		/// <summary>
		/// The cost behavior.
		/// </summary>
		public const string Cost = nameof(Cost);
        /// <summary>
        /// The list of cost propagations.
        /// </summary>
        public const string Propagations = nameof(Propagations);
        /// <summary>
        /// Whether the default propagations are disabled.
        /// </summary>
        public const string DisableDefaultPropagations = nameof(DisableDefaultPropagations);

        /// <summary>
        /// nameof resolves to "DefaultPropagations", the same key the DefaultPropagations setter
        /// writes, so load and save agree.
        /// </summary>
        public const string DefaultPropogations = nameof(DefaultPropagations);
        public const string EntityDefCosts = nameof(EntityDefCosts);

        /// <summary>
        /// Whether to propagate lifecycle status changes from child to parent entity definitions.
        /// </summary>
        public const string DefaultItemStatusToParent = "DefaultItemStatusToParent";
	}
	#endregion

	#region Fields
	private CostPropagationCollection? _propogations;
    private DefaultPropagations? _defaultPropogations;
    private EntityDefCostCollection? _entityDefCosts;
    /// <summary>
    /// Stored under the "CostUnit" section. This key differs from the field name, so
    /// onPropertiesSet must use the same literal.
    /// </summary>
    private CostUnitEntryTypeSetting? _defaultCostUnitEntryType;
    /// <summary>
    /// Stored under the "Tax" section.
    /// </summary>
    private TaxEntryTypeSetting? _defaultTaxEntryType;

    #endregion

    #region Properties
    [Bindable(true)]
    public DefaultPropagations? DefaultPropagations() => _defaultPropogations;

    public CostBehavior DefaultPropagations(DefaultPropagations? defaultPropogations)
    {
        // Passing null clears the stored section and the cached wrapper together.
        Properties.Properties("DefaultPropagations", defaultPropogations?.Properties);
        _defaultPropogations = defaultPropogations;
        return this;
    }

    /// <summary>
    /// Gets the propagations, if any, associated with this cost behavior.
    /// </summary>
    /// <returns>
    /// <para>
    /// The collection of propagation objects.
    /// </para>
    /// </returns>
    [Bindable(true)]
    public IOrdered<CostPropagation> Propagations() =>
		_propogations ?? OrderedHelper<CostPropagation>.Empty;

    /// <summary>
    /// Adds an cost propagation to this cost behavior.
    /// </summary>
    /// <param name="propogation">
    /// <para>
    /// The cost propagation definition to add.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The updated cost behavior instance object.
    /// </para>
    /// </returns>
    public CostBehavior Propagation(CostPropagation propogation)
    {
        // Creates the "Propagations" section on first add.
        createPropagations();

        _propogations!.Add(propogation);

        return this;
    }

    /// <summary>
    /// Gets the entity definition costs, if any, associated with this cost behavior.
    /// </summary>
    /// <returns>
    /// <para>
    /// The collection of entity definition cost objects.
    /// </para>
    /// </returns>
    [Bindable(true)]
    public IOrdered<EntityDefCost> EntityDefCosts() =>
        _entityDefCosts ?? OrderedHelper<EntityDefCost>.Empty;

    /// <summary>
    /// Adds an entity definition cost to this cost behavior.
    /// </summary>
    /// <param name="entityDefCost">
    /// <para>
    /// The entity definition cost to add.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The updated cost behavior instance object.
    /// </para>
    /// </returns>
    public CostBehavior EntityDefCost(EntityDefCost entityDefCost)
    {
        // Creates the "EntityDefCosts" section on first add.
        createEntityDefCosts();

        _entityDefCosts!.Add(entityDefCost);

        return this;
    }

    /// <summary>
    /// Gets the value indicating whether propagations are disabled for this cost behavior.
    /// </summary>
    /// <returns>
    /// <para>
    /// True if propagations are disabled, false if propagations are enabled.
    /// </para>
    /// </returns>
    [Bindable(true)]
    public bool? DisableDefaultPropagation() =>
        Properties.BoolOrDefault(Names.DisableDefaultPropagations);

    /// <summary>
    /// Sets a value indicating whether all propagations are disabled for this cost behavior.
    /// </summary>
    /// <param name="disableDefaultPropagations">
    /// <para>
    /// True if disable propagations, false if they should be enabled.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The updated cost behavior instance object.
    /// </para>
    /// </returns>
    public CostBehavior DisableDefaultPropagation(bool? disableDefaultPropagations)
    {
        Properties.Bool(Names.DisableDefaultPropagations, disableDefaultPropagations);

        return this;
    }

    /// <summary>
    /// Gets the value indicating whether to propagate the status of the child entity definition
    /// when it is archived/deleted.
    /// </summary>
    /// <returns>
    /// <para>
    /// Whether or not the child entity definition will update the parent entity definition
    /// when it is archived or deleted.
    /// </para>
    /// </returns>
    [Bindable(true)]
    public bool? DefaultItemStatusToParent() =>
        Properties.BoolOrDefault(Names.DefaultItemStatusToParent);

    /// <summary>
    /// Sets a value indicating whether to propagate the status of the child entity definition
    /// to its parent.
    /// </summary>
    /// <param name="defaultItemStatusToParent">
    /// <para>
    /// Whether or not the child entity definition will update the parent entity definition
    /// when it is archived or deleted.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The updated cost behavior instance object.
    /// </para>
    /// </returns>
    public CostBehavior DefaultItemStatusToParent(bool? defaultItemStatusToParent)
	{
        Properties.Bool(Names.DefaultItemStatusToParent, defaultItemStatusToParent);
        return this;
	}




    /// <summary>
    /// Gets the cost unit entry value currently associated with this cost behavior.
    /// </summary>
    /// <returns>
    /// <para>
    /// The default cost unit entry type.
    /// </para>
    /// </returns>
    /// <remarks>
    /// <para>
    /// The cost unit entry type setting is a type from the 
    /// <see cref="CostUnitEntryType"/> enumeration. It indicates a directive for the UI.
    /// </para>
    /// </remarks>
    [Bindable(true)]
    public CostUnitEntryTypeSetting? DefaultCostUnitEntryType() => _defaultCostUnitEntryType;

    /// <summary>
    /// Sets the value for indicating the cost unit entry behavior in the UI.
    /// </summary>
    /// <param name="costUnitEntryType">
    /// <para>
    /// The type of cost unit to use for behavior.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The updated cost behavior instance object.
    /// </para>
    /// </returns>
    [Bindable(true)]
    public CostBehavior DefaultCostUnitEntryType(CostUnitEntryTypeSetting? costUnitEntryType)
    {
        _defaultCostUnitEntryType = costUnitEntryType;
        // Field and stored section are set together. Passing null clears both.
        Properties.Properties("CostUnit", costUnitEntryType?.Properties);

        return this;
    }

    public TaxEntryTypeSetting? DefaultTaxEntryType() => _defaultTaxEntryType;

    public CostBehavior DefaultTaxEntryType(TaxEntryTypeSetting? taxEntryType)
    {
        _defaultTaxEntryType = taxEntryType;
        // Field and stored section are set together. Passing null clears both.
        Properties.Properties("Tax", taxEntryType?.Properties);

        return this;
    }

    public string AppName() => string.Empty;

    /// <summary>
    /// With no setting stored, the result is None rather than null.
    /// </summary>
    public CostUnitEntryType GetCurrentCostUnitEntryType() =>
        _defaultCostUnitEntryType is not null ? _defaultCostUnitEntryType.EntryType() : CostUnitEntryType.None;

    /// <summary>
    /// With no setting stored, the result is None rather than null.
    /// </summary>
    public TaxEntryType GetCurrentTaxEntryType() =>
        _defaultTaxEntryType is not null ? _defaultTaxEntryType.EntryType() : TaxEntryType.None;
    #endregion

    #region Methods
    /// <summary>
    /// Initializes a new instance of the <see cref="CostBehavior"/> class.
    /// </summary>
    public CostBehavior() : base(Names.Cost)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="CostBehavior"/> class.
	/// </summary>
	/// <param name="properties">The <see cref="PropertyCollection"/> containing the properties to be set.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public CostBehavior(PropertyCollection properties) : base(properties)
	{
	}

    /// <summary>
    /// Reads back property values, usually lazily stored and now loaded into the instance before 
    /// this method is called.
    /// </summary>
    protected override void onPropertiesSet()
	{
		// Each section is rewrapped only if present. Absent sections keep their field value, so
		// the getters fall back to empty or None.
		base.onPropertiesSet();
		var propogations = Properties.Properties(Names.Propagations);

		if (propogations is not null)
		{
			_propogations = new CostPropagationCollection(propogations);
		}
        var defaultPropogations = Properties.Properties(Names.DefaultPropogations);

        if (defaultPropogations is not null)
        {
            _defaultPropogations = new DefaultPropagations(defaultPropogations);
        }

        var costs = Properties.Properties(Names.EntityDefCosts);

        if (costs is not null)
        {
            _entityDefCosts = new EntityDefCostCollection(costs);
        }


        var costUnitEntryType = Properties.Properties("CostUnit");

        if (costUnitEntryType is not null)
        {
            _defaultCostUnitEntryType = new CostUnitEntryTypeSetting(costUnitEntryType);
        }

        var taxEntryType = Properties.Properties("Tax");

        if (taxEntryType is not null)
        {
            _defaultTaxEntryType = new TaxEntryTypeSetting(taxEntryType);
        }
	}

	private void createPropagations()
	{
		if (_propogations is null)
		{
			_propogations = new CostPropagationCollection(Properties.New(Names.Propagations));
		}
	}

    private void createEntityDefCosts()
    {
        if (_entityDefCosts is null)
        {
            _entityDefCosts = new EntityDefCostCollection(Properties.New(Names.EntityDefCosts));
        }
    }
    #endregion

    /// <summary>
    /// Before build, ensures the propagation and entity-definition-cost sections exist, even if
    /// empty.
    /// </summary>
    void IBuild.Prepare()
	{
		createPropagations();
        createEntityDefCosts();
	}
}
