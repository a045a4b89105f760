/*
 * Default propagation settings: a status cascade mode and an optional maximum cascade level, both
 * kept in Properties.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

[Bindable(true)]
public class DefaultPropagations : Propertied
{
	/// <summary>
	/// Reads StatusCascadeMode.Default, value 0, when no mode is stored.
	/// </summary>
	[Bindable(true)]
	public StatusCascadeMode StatusCascade() =>
		Properties.EnumOrDefault(Names.StatusCascade, StatusCascadeMode.Default);

	public DefaultPropagations StatusCascade(StatusCascadeMode statusCascade)
	{
		Properties.Enum(Names.StatusCascade, statusCascade);
		return this;
	}

	/// <summary>
	/// Null when no maximum level is stored, so callers can tell an unset limit from any number.
	/// </summary>
	[Bindable(true)]
	public int? StatusCascadeMaxLevel() => Properties.IntOrDefault(Names.StatusCascadeMaxLevel, null);

	public DefaultPropagations StatusCascadeMaxLevel(int? statusCascadeMaxLevel)
	{
		Properties.Int(Names.StatusCascadeMaxLevel, statusCascadeMaxLevel);
		return this;
	}

	public DefaultPropagations()
		: base(Names.DefaultPropogations)
	{
	}

	public DefaultPropagations(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Default is fixed at 0 and Always follows as 1.
	/// </summary>
	public enum StatusCascadeMode
	{
		Default = 0,
		Always
	}

	private static class Names
	{
		public const string DefaultPropogations = "DefaultPropogations";
		public const string StatusCascadeMaxLevel = "StatusCascadeMaxLevel";
		public const string StatusCascade = "StatusCascade";
	}
}
