/*
 * Holds a path and an override flag for a directive that matches an access level; both values are
 * kept in the inherited Properties under the Names keys.
 */
using System;
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class MatchAccessLevelDirective: Directive
	{
		public static class Names
		{
			public const string MatchAccessLevel = "MatchAccessLevel";
			public const string Path = "Path";
			public const string OverrideIfHigherLevel = "OverrideIfHigherLevel";

		}

		#region "Path"
		[Bindable(true)][PathEditor]
		public string Path()
		{
			return Properties.String(Names.Path);
		}

		public MatchAccessLevelDirective Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}
		#endregion

		#region "Override If Higher Level"

		/// <summary>
		/// When the key is unset this reads as true. The trailing ?? true also turns a null result
		/// into true, so the caller always gets a plain bool.
		/// </summary>
		[Bindable(true)][PathEditor]
		public bool OverrideIfHigherLevel()
		{
			return Properties.BoolOrDefault(Names.OverrideIfHigherLevel, true) ?? true;
		}

		public MatchAccessLevelDirective OverrideIfHigherLevel(bool overrideAccessLevel)
		{
			Properties.Bool(Names.OverrideIfHigherLevel, overrideAccessLevel);
			return this;
		}
		#endregion

		public MatchAccessLevelDirective(): base(Names.MatchAccessLevel)
		{
		}

		public MatchAccessLevelDirective(PropertyCollection properties): base(properties)
		{
		}
	}
}
