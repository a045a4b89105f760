namespace alnevan.galnelio.hub.definition.visual.items;

using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

/// <summary>
/// Represents a tree view in the items visual.
/// </summary>
public class ItemsTree : ItemsVisual, IBuild
{
	/// <summary>
	/// Property names used as keys in the stored property collection. Renaming any of them changes
	/// the stored key, so previously saved trees would no longer load their values.
	/// </summary>
	internal static class Names
	{
		public const string Tree = "Tree";
		public const string Aggregates = "Aggregates";
		public const string BranchAssignments = "BranchAssignments";
		public const string EnabledWhen = "EnabledWhen";
		public const string LeafAssignments = "LeafAssignments";
		public const string Path = "Path";
		public const string Sorts = "Sorts";
		public const string Type = "Type";
		public const string Validations = "Validations";
	}

	/// <summary>
	/// Each sub-collection stays null until first written or loaded. Getters fall back to a shared
	/// empty ordered collection, so an unused section is never added to the stored properties.
	/// </summary>
	private ItemsTreeAggregateCollection? _aggregates;
	private AssignmentCollection? _branchAssignments;
	private ConditionCollection? _enabledWhen;
	private AssignmentCollection? _leafAssignments;
	private ValidationCollection? _validations;
	private SortCollection? _sorts;

	/// <summary>
	/// Adds an aggregate to the tree visual.
	/// </summary>
	/// <param name="aggregate">The aggregate to create.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree Aggregate(ItemsTreeAggregate aggregate)
	{
		// Creates the stored "Aggregates" section only on the first add. After this call the field
		// is non-null, which is why the null-forgiving operator below is used.
		createAggregates();

		_aggregates!.Add(aggregate);

		return this;
	}

	/// <summary>
	/// Gets an ordered collection of <see cref="ItemsTreeAggregate"/> instances for the tree visual.
	/// </summary>
	/// <returns>An <see cref="IOrdered{T}"/> collection of <see cref="ItemsTreeAggregate"/> instances.</returns>
	public IOrdered<ItemsTreeAggregate> Aggregates() =>
		_aggregates ?? OrderedHelper<ItemsTreeAggregate>.Empty;

	/// <summary>
	/// Lazily creates the aggregates collection under its own named property section. Calling it
	/// again has no effect once the collection exists.
	/// </summary>
	private void createAggregates()
	{
		if (_aggregates is null)
		{
			_aggregates ??= new ItemsTreeAggregateCollection(Properties.New(Names.Aggregates));
		}
	}

	/// <summary>
	/// Adds an assignment to the branch assignments in the tree visual.
	/// </summary>
	/// <param name="assignment">The assignment to add.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree BranchAssignment(Assignment assignment)
	{
		// The branch collection must exist before the add. The "BranchAssignments" section is
		// created on first use only.
		createBranchAssignments();

		_branchAssignments!.Add(assignment);

		return this;
	}

	/// <summary>
	/// Gets an ordered collection of <see cref="Assignment"/> instances for the tree visual's branches.
	/// </summary>
	/// <returns>An <see cref="IOrdered{T}"/> collection of <see cref="Assignment"/> instances.</returns>
	public IOrdered<Assignment> BranchAssignments() =>
		_branchAssignments ?? OrderedHelper<Assignment>.Empty;

	/// <summary>
	/// Creates the branch assignment section once. Later calls leave the existing collection and
	/// its contents untouched.
	/// </summary>
	private void createBranchAssignments()
	{
		if (_branchAssignments is null)
		{
			_branchAssignments = new AssignmentCollection(Properties.New(Names.BranchAssignments));
		}
	}

	/// <summary>
	/// Removes an assignment from the branch assignments in the tree visual.
	/// </summary>
	/// <param name="assignment">The assignment to remove.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree RemoveBranchAssignment(Assignment assignment)
	{
		// Removing from a tree with no branch assignments does nothing. It does not create an
		// empty section.
		_branchAssignments?.Remove(assignment);

		return this;
	}

	/// <summary>
	/// Gets the condition that determines whether the tree visual is enabled.
	/// </summary>
	/// <returns>The <see cref="Condition"/> instance that determines whether the tree visual is enabled, or null when no condition is set.</returns>
	public Condition? EnabledWhen() => _enabledWhen?.FirstOrDefault();

	/// <summary>
	/// Sets the condition that determines whether the tree visual is enabled.
	/// </summary>
	/// <param name="enabledWhen">The condition to use.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree EnabledWhen(Condition? enabledWhen)
	{
		// At most one condition is ever held. Any previous one is cleared first, so setting null
		// leaves an empty collection rather than removing the stored section.
		_enabledWhen?.Clear();

		if (enabledWhen is not null)
		{
			// The condition section is created only when a non-null condition arrives. Passing
			// null to a fresh tree therefore stores nothing.
			if (_enabledWhen is null)
			{
				_enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
			}

			_enabledWhen.Add(enabledWhen);
		}

		return this;
	}

	/// <summary>
	/// Adds an assignment to the leaf assignments in the tree visual.
	/// </summary>
	/// <param name="assignment">The assignment to add.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree LeafAssignment(Assignment assignment)
	{
		// Leaf assignments are kept separately from branch assignments under their own property
		// section.
		createLeafAssignments();

		_leafAssignments!.Add(assignment);

		return this;
	}

	/// <summary>
	/// Gets an ordered collection of <see cref="Assignment"/> instances for the tree visual's leaf nodes.
	/// </summary>
	/// <returns>An <see cref="IOrdered{T}"/> collection of <see cref="Assignment"/> instances.</returns>
	public IOrdered<Assignment> LeafAssignments() =>
		_leafAssignments ?? OrderedHelper<Assignment>.Empty;

	/// <summary>
	/// Creates the leaf assignment section once, on first use.
	/// </summary>
	private void createLeafAssignments()
	{
		if (_leafAssignments is null)
		{
			_leafAssignments = new AssignmentCollection(Properties.New(Names.LeafAssignments));
		}
	}

	/// <summary>
	/// Removes an assignment from the leaf assignments in the tree visual.
	/// </summary>
	/// <param name="assignment">The assignment to remove.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree RemoveLeafAssignment(Assignment assignment)
	{
		// Does nothing when no leaf assignments were ever added.
		_leafAssignments?.Remove(assignment);

		return this;
	}

	/// <summary>
	/// Adds a validation to the tree visual.
	/// </summary>
	/// <param name="validation">The validation to create.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree Validation(Validation validation)
	{
		createValidations();

		_validations!.Add(validation);

		return this;
	}

	/// <summary>
	/// Gets an ordered collection of <see cref="Validation"/> instances for the tree visual.
	/// </summary>
	/// <returns>An <see cref="IOrdered{T}"/> collection of <see cref="Validation"/> instances.</returns>
	public IOrdered<Validation> Validations() =>
		_validations ?? OrderedHelper<Validation>.Empty;

	/// <summary>
	/// Creates the validations section once. The outer null check already ensures the assignment
	/// happens only when the field is null.
	/// </summary>
	private void createValidations()
	{
		if (_validations is null)
		{
			_validations ??= new ValidationCollection(Properties.New(Names.Validations));
		}
	}

	/// <summary>
	/// Removes a validation from the tree visual.
	/// </summary>
	/// <param name="validation">The validation to remove.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree RemoveValidation(Validation validation)
	{
		_validations?.Remove(validation);

		return this;
	}

	/// <summary>
	/// Gets the path to the hierarchy for the tree view.
	/// </summary>
	/// <returns>The path for the hierarchy.</returns>
	public string? Path() => Properties.String(Names.Path);

	/// <summary>
	/// Sets the path to the hierarchy for the tree view.
	/// </summary>
	/// <param name="path">The path to set.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree Path(string? path)
	{
		Properties.String(Names.Path, path);

		return this;
	}

	/// <summary>
	/// Gets the sorts that are applied to the tree visual.
	/// </summary>
	/// <returns>A collection of sorts.</returns>
	public IOrdered<Sort> Sorts() =>
		_sorts ?? OrderedHelper<Sort>.Empty;

	/// <summary>
	/// Adds a sort to the tree visual.
	/// </summary>
	/// <param name="sort">The sort to create.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree Sort(Sort sort)
	{
		createSorts();

		_sorts!.Add(sort);

		return this;
	}

	/// <summary>
	/// Creates the sorts section once. Sorts keep the order in which they were added.
	/// </summary>
	private void createSorts()
	{
		if (_sorts is null)
		{
			_sorts = new SortCollection(Properties.New(Names.Sorts));
		}
	}

	/// <summary>
	/// Gets the type of tree to be displayed.
	/// </summary>
	/// <returns>The tree type of the <see cref="ItemsTree"/> instance.</returns>
	public ItemsTreeType Type() => Properties.EnumOrDefault<ItemsTreeType>(
		Names.Type, ItemsTreeType.Default);

	/// <summary>
	/// Sets the type of tree to be displayed.
	/// </summary>
	/// <param name="type">The tree type to set.</param>
	/// <returns>The updated <see cref="ItemsTree"/> instance.</returns>
	public ItemsTree Type(ItemsTreeType type)
	{
		Properties.Enum<ItemsTreeType>(Names.Type, type);

		return this;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTree"/> class.
	/// </summary>
	public ItemsTree() : base(Names.Tree) { }

	/// <summary>
	/// Initializes a new instance of the <see cref="ItemsTree"/> class with the specified properties.
	/// </summary>
	/// <param name="properties">The <see cref="alnevan.galnelio.property.PropertyCollection"/> containing the properties to be set for the <see cref="ItemsTree"/> instance.</param>
	/// <exception cref="ArgumentNullException">
	/// If <paramref name="properties"/> is <c>null</c>.
	/// </exception>
	public ItemsTree(PropertyCollection properties) : base(properties) { }

	/// <summary>
	/// Reads back property values, usually lazily stored and now loaded into the instance before 
	/// this method is called.
	/// </summary>
	protected override void onPropertiesSet()
	{
		// Base properties are read first, then each stored section is rewrapped. A section missing
		// from storage leaves its field null, so the getters return empty collections.
		base.onPropertiesSet();

		var aggregates = Properties.Properties(Names.Aggregates);

		if (aggregates is not null)
		{
			_aggregates = new ItemsTreeAggregateCollection(aggregates);
		}

		var branchAssignments = Properties.Properties(Names.BranchAssignments);

		if (branchAssignments is not null)
		{
			_branchAssignments = new AssignmentCollection(branchAssignments);
		}

		var enabledWhen = Properties.Properties(Names.EnabledWhen);

		if (enabledWhen is not null)
		{
			_enabledWhen = new ConditionCollection(enabledWhen);
		}

		var leafAssignments = Properties.Properties(Names.LeafAssignments);

		if (leafAssignments is not null)
		{
			_leafAssignments = new AssignmentCollection(leafAssignments);
		}

		var sorts = Properties.Properties(Names.Sorts);

		if (sorts is not null)
		{
			_sorts = new SortCollection(sorts);
		}

		var validations = Properties.Properties(Names.Validations);

		if (validations is not null)
		{
			_validations = new ValidationCollection(validations);
		}
	}

	/// <inheritdoc/>
	protected override void culturize(Func<string, string> tokenizer)
	{
		// Only assignments carry culturable strings here. Aggregates, sorts, validations and the
		// condition are not passed to the tokenizer.
		if (_branchAssignments is not null)
		{
			foreach (var assignment in _branchAssignments)
			{
				assignment.Culturize(tokenizer);
			}
		}

		if (_leafAssignments is not null)
		{
			foreach (var assignment in _leafAssignments)
			{
				assignment.Culturize(tokenizer);
			}
		}
	}

	/// <summary>
	/// Before build, ensures the branch, leaf, sort and validation sections exist, even if empty.
	/// Aggregates and the enabled condition are left absent when unused.
	/// </summary>
	void IBuild.Prepare()
	{
		createBranchAssignments();
		createLeafAssignments();
		createSorts();
		createValidations();
	}
}
