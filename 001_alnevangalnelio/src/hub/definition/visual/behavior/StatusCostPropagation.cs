/*
 * Cost propagation driven by status: it stores a path plus a source and a target status, each
 * paired with an entity type. All values live in Properties under the keys in Names, and setters
 * return this for chaining. An empty instance is named "Status", which CostPropagationCollection
 * matches to rebuild it.
 */
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual.behavior;

[Bindable(true)]
public class StatusCostPropagation : CostPropagation
{
	[Bindable(true)]
	[PathEditor]
	public string? Path() => Properties.String(Names.Path);

	public StatusCostPropagation Path(string? path)
	{
		Properties.String(Names.Path, path);
		return this;
	}

	[Bindable(true)]
	public string? SourceStatus() => Properties.String(Names.SourceStatus);

	public StatusCostPropagation SourceStatus(string? sourceStatus)
	{
		Properties.String(Names.SourceStatus, sourceStatus);
		return this;
	}

	/// <summary>
	/// The source entity type reads as EntityType.Document when none is stored.
	/// </summary>
	[Bindable(true)]
	public EntityType SourceStatusEntityType() => Properties.EnumOrDefault(Names.SourceStatusEntityType, EntityType.Document);

	public StatusCostPropagation SourceStatusEntityType(EntityType entityType)
	{
		Properties.Enum(Names.SourceStatusEntityType, entityType);
		return this;
	}

	[Bindable(true)]
	public string? TargetStatus() => Properties.String(Names.TargetStatus);

	public StatusCostPropagation TargetStatus(string? targetStatus)
	{
		Properties.String(Names.TargetStatus, targetStatus);
		return this;
	}

	/// <summary>
	/// Also defaults to EntityType.Document, separately from the source entity type.
	/// </summary>
	[Bindable(true)]
	public EntityType TargetStatusEntityType() => Properties.EnumOrDefault(Names.TargetStatusEntityType, EntityType.Document);

	public StatusCostPropagation TargetStatusEntityType(EntityType entityType)
	{
		Properties.Enum(Names.TargetStatusEntityType, entityType);
		return this;
	}

	public StatusCostPropagation()
		: base(Names.Status)
	{
	}

	public StatusCostPropagation(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Public so CostPropagationCollection can match on Status.
	/// </summary>
	public static class Names
	{
		public const string Status = "Status";
		public const string Path = "Path";
		public const string SourceStatus = "SourceStatus";
		public const string SourceStatusEntityType = "SourceStatusEntityType";
		public const string TargetStatus = "TargetStatus";
		public const string TargetStatusEntityType = "TargetStatusEntityType";
	}
}
