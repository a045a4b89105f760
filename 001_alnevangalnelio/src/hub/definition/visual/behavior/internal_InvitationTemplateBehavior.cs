/*
 * Invitation template behavior holding a Packages string and an ordered list of package
 * definitions stored as the PackageDefinitions child. The list wrapper is created on the first add
 * or rebuilt from the stored child in onPropertiesSet.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.package;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class internal_InvitationTemplateBehavior : VisualBehavior
{
	/// <summary>
	/// Returns a shared empty list when no definition has been added or loaded.
	/// </summary>
	public IEnumerable<PackageDefinition> PackageDefinitions()
	{
		IOrdered<PackageDefinition>? packageDefinitions = _packageDefinitions;
		return packageDefinitions ?? OrderedHelper<PackageDefinition>.Empty;
	}

	public internal_InvitationTemplateBehavior PackageDefinition(PackageDefinition packageDefinition)
	{
		// Creates the child collection on the first add only.
		if (_packageDefinitions == null)
		{
			_packageDefinitions = new PackageDefinitionCollection(Properties.New(Names.PackageDefinitions));
		}

		_packageDefinitions.Add(packageDefinition);
		return this;
	}

	public string? Packages() => Properties.String(Names.Packages);

	public internal_InvitationTemplateBehavior Packages(string? packages)
	{
		Properties.String(Names.Packages, packages);
		return this;
	}

	public internal_InvitationTemplateBehavior()
		: base(Names.InvitationTemplate)
	{
	}

	public internal_InvitationTemplateBehavior(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Rebuilds the list wrapper when a loaded definition has a PackageDefinitions child; otherwise
	/// the field keeps its value.
	/// </summary>
	protected override void onPropertiesSet()
	{
		var packageDefinitions = Properties.Properties(Names.PackageDefinitions);
		if (packageDefinitions != null)
		{
			_packageDefinitions = new PackageDefinitionCollection(packageDefinitions);
		}
	}

	private PackageDefinitionCollection? _packageDefinitions;

	public static class Names
	{
		public const string InvitationTemplate = "InvitationTemplate";
		public const string Packages = "Packages";
		public const string PackageDefinitions = "PackageDefinitions";
	}
}
