/*
 * Describes how a task is remapped during migration: a parent path, a match path, a match type, an
 * SQL text and a list of map directives, all stored in the object's properties with chained
 * setters. The map directives live in a DirectiveCollection. It is created on the first Map call,
 * or rebuilt from stored properties in onPropertiesSet so a loaded object sees the maps it was
 * saved with.
 */
using System.Linq;
using System.Collections.Generic;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;

namespace alnevan.galnelio.workflow.migration
{
	public class RemapTo : Propertied
	{
		private DirectiveCollection _mapDirectives;

		private static class Names
		{
			public const string RemapTo = "RemapTo";
			public const string ParentPath = "ParentPath";
			public const string MatchPath = "MatchPath";
			public const string Match = "Match";
			public const string SQL = "SQL";
			public const string Maps = "Maps";
		}

		public RemapTo()
			: base(Names.RemapTo)
		{
		}

		public RemapTo(PropertyCollection properties)
			: base(properties)
		{
		}

		public string ParentPath()
		{
			return Properties.String(Names.ParentPath);
		}

		public RemapTo ParentPath(string path)
		{
			Properties.String(Names.ParentPath, path);
			return this;
		}

		public string MatchPath()
		{
			return Properties.String(Names.MatchPath);
		}

		public RemapTo MatchPath(string path)
		{
			Properties.String(Names.MatchPath, path);
			return this;
		}

		public MatchType Match()
		{
			// With no stored Match value the type defaults to MatchType.TaskOwner.
			return Properties.EnumOrDefault(Names.Match, MatchType.TaskOwner);
		}

		public RemapTo Match(MatchType matchType)
		{
			Properties.Enum(Names.Match, matchType);
			return this;
		}

		public string SQL()
		{
			return Properties.String(Names.SQL);
		}

		public RemapTo SQL(string sql)
		{
			Properties.String(Names.SQL, sql);
			return this;
		}

		public RemapTo Map(MapDirective map)
		{
			if (_mapDirectives == null)
				_mapDirectives = new DirectiveCollection(Properties.New(Names.Maps));

			_mapDirectives.Add(map);

			return this;
		}

		public IEnumerable<MapDirective> Maps()
		{
			// Only MapDirective items are returned; other directive kinds in the collection are
			// skipped, and a missing collection yields an empty sequence.
			return _mapDirectives?.OfType<MapDirective>() ?? Enumerable.Empty<MapDirective>();
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var mdProperties = Properties.Properties(Names.Maps);
			if (mdProperties != null)
				_mapDirectives = new DirectiveCollection(mdProperties);
		}
	}
}
