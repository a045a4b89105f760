/*
 * Defines query matches and a collection that rebuilds them, choosing QueriedDataLinkMatch or
 * RangeMatch by the stored property name. A QueriedDataLinkMatch links two paths. A RangeMatch
 * links a path to a Target, which names an entity definition, path, partition id, scope and lift
 * mode. SystemDefaultMatches keeps a prebuilt RangeMatch template and produces per-partition
 * matches from it.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query.match
{
    public class MatchCollection
	: PropertiedCollection<BaseMatch>
	{
		#region Construction

		public MatchCollection(String collectionName) : base(collectionName, createMatch) { }

		public MatchCollection(PropertyCollection properties) : base(properties, createMatch) { }

		/// <summary>
		/// The labels equal the Names.Match constants of the two match classes. Any other name
		/// yields null.
		/// </summary>
		private static BaseMatch createMatch(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case "Match":
					return new QueriedDataLinkMatch(properties);

				case "RangeMatch":
					return new RangeMatch(properties);

				default:
					return null;
			}
		}

		#endregion Construction

		#region Inner Classes

		public static class Names
		{
			public const String Matches = "Matches";
		}

		#endregion Inner Classes
	}

	[Bindable(true)]
	public class QueriedDataLinkMatch : BaseMatch
	{
		#region Construction

		public QueriedDataLinkMatch() : base(Names.Match) { }

		public QueriedDataLinkMatch(PropertyCollection properties) : base(properties) { }

		#endregion Construction

		#region Properties

		[Bindable(true)]
		[PathEditor]
		public String FromPath()
		{
			return Properties.String(Names.FromPath);
		}

		public QueriedDataLinkMatch FromPath(String path)
		{
			Properties.String(Names.FromPath, path);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public String ToPath()
		{
			return Properties.String(Names.ToPath);
		}

		public QueriedDataLinkMatch ToPath(String path)
		{
			Properties.String(Names.ToPath, path);
			return this;
		}

		#endregion Properties

		#region InnerClasses

		public static class Names
		{
			public const String Match = "Match";
			public const String FromPath = "FromPath";
			public const String ToPath = "ToPath";
		}

		#endregion InnerClasses
	}

	[Bindable(true)]
	public class RangeMatch
	: BaseMatch
	{
		#region Construction

		public RangeMatch() : base(Names.Match) { }

		public RangeMatch(PropertyCollection properties) : base(properties) { }

		#endregion Construction

		#region Properties

		[Bindable(true)]
		[PathEditor()]
		public String Path()
		{
			return Properties.String(Names.Path);
		}

		public RangeMatch Path(String path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		private Target _to;

		[Bindable(true)]
		public Target To()
		{
			return _to;
		}

		/// <summary>
		/// Writes the nested properties before the typed field. A null target clears the field and
		/// passes null for the nested entry.
		/// </summary>
		public RangeMatch To(Target to)
		{
			Properties.Properties(Names.To, to?.Properties);
			_to = to;
			return this;
		}

		#endregion Properties

		#region Overrides

		/// <summary>
		/// Rebuilds the typed target only when a nested To entry is stored.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			var properties = Properties.Properties(Names.To);
			if (properties != null)
			{
				_to = new Target(properties);
			}
		}

		#endregion Overrides

		#region Inner Classes

		public static class Names
		{
			public const string Match = "RangeMatch";
			public const string To = "To";
			public const string Path = "Path";
		}

		#endregion Inner Classes
	}

	public static class SystemDefaultMatches
	{
		/// <summary>
		/// Template built once per type: it matches Id against Contact.Id of the named entity
		/// definition, in domain-partition scope.
		/// </summary>
		private static readonly RangeMatch _projectDirectoryContactIdMatch = new RangeMatch()
			.Path("Id")
			.To(new Target()
				.Path("Contact.Id")
				.EntityDef("alnevan_ProjectDirectory_Contacts.ProjectDirectoryContact")
				.Scope(PartitionScope.DomainPartition))
			.Name("IdToContactIdMatch") as RangeMatch;

		/// <summary>
		/// Builds a RangeMatch over the template's property collection and sets the requested
		/// partition id on its target. It relies on To() returning the target rebuilt from the
		/// template's To entry. Example: ProjectDirectoryContactIdMatch(42) returns a match whose
		/// target reads PartitionId 42.
		/// </summary>
		public static RangeMatch ProjectDirectoryContactIdMatch(Int64 partitionId)
		{
			var match = new RangeMatch(_projectDirectoryContactIdMatch.Properties);
			match.To().PartitionId(partitionId);
			return match;
		}
	}

	[Bindable(true)]
	public class Target : Propertied
	{
		private static class Names
		{
			public const String Target = "Target";
			public const String EntityDef = "EntityDef";
			public const string Path = "Path";
			public const String PartitionId = "PartitionId";
			public const string Scope = "Scope";
			public const String LiftMode = "LiftMode";
		}

		[Bindable(true)]
		[PathEditor(Names.EntityDef)]
		public String Path()
		{
			return Properties.String(Names.Path);
		}

		public Target Path(String path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		[Bindable(true)]
		[EntityDefEditor(true, true)]
		public String EntityDef()
		{
			return Properties.String(Names.EntityDef);
		}

		public Target EntityDef(String name)
		{
			Properties.String(Names.EntityDef, name);
			return this;
		}

		[Bindable(true)]
		public Int64 PartitionId()
		{
			// Reads 0 when no partition id is stored.
			return Properties.LongOrDefault(Names.PartitionId, 0L).Value;
		}

		public Target PartitionId(Int64 partitionId)
		{
			Properties.Long(Names.PartitionId, partitionId);
			return this;
		}

		[Bindable(true)]
		public PartitionScope Scope()
		{
			// Reads PartitionScope.Partition when no scope is stored.
			return Properties.EnumOrDefault(Names.Scope, PartitionScope.Partition); 
		}

		public Target Scope(PartitionScope scope)
		{
			Properties.Enum(Names.Scope, scope);
			return this;
		}

		[Bindable(true)]
		public QueryLiftMode? LiftMode()
		{
			// Returns null rather than a default when no lift mode is stored.
			return Properties.EnumOrNull<QueryLiftMode>(Names.LiftMode);
		}

		public Target LiftMode(QueryLiftMode? liftMode)
		{
			Properties.Enum(Names.LiftMode, liftMode);
			return this;
		}

		public Target() : base(Names.Target) { }

		public Target(PropertyCollection properties) : base(properties) { }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
		}
	}
}
