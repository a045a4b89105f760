/*
 * Auto-number configuration name strings, covering keys and labels, target entity and attribute
 * names, prefix and suffix texts with conditional and dependency path variants, starting and
 * current values, width, a validation pattern and parent seeding. Each value equals its field
 * name.
 */
using System;

namespace alnevan.galnelio.autonumber.loader
{
	public static class AutoNumberXml
	{
		public const string AllowDuplicates = "AllowDuplicates";
		public const string AutoNumberConfiguration = "AutoNumberConfiguration";
		public const string AutoNumberConfigurations = "AutoNumberConfigurations";
		public const string DisplayName = "DisplayName";
		public const string EntityAutoNumberConfiguration = "EntityAutoNumberConfiguration";
		public const string EntityDefAttributeName = "EntityDefAttributeName";
		public const string EntityDefName = "EntityDefName";
		public const string Key = "Key";
		public const string Label = "Label";
		public const string CurrentValue = "CurrentValue";
		public const string ListName = "ListName";
		/// <summary>
		/// Prefix and Suffix are mirrored by PrefixConditional and SuffixConditional and by
		/// PrefixDependencyPaths and SuffixDependencyPaths, which gives six distinct texts in all.
		/// </summary>
		public const string Prefix = "Prefix";
		public const string PrefixConditional = "PrefixConditional";
		public const string ShareNumberInChildPartitions = "ShareNumberInChildPartitions";
		public const string StartingNumber = "StartingNumber";
		public const string Suffix = "Suffix";
		public const string SuffixConditional = "SuffixConditional";
		public const string Type = "Type";
		public const string Width = "Width";
		public const string UseParentAsSeed = "UseParentAsSeed";
		public const string ParentEntityAttribute = "ParentEntityAttribute";
		public const string ValidationRegularExpression = "ValidationRegularExpression";
		public const string ValidationLabel = "ValidationLabel";
		public const string PrefixDependencyPaths = "PrefixDependencyPaths";
		public const string SuffixDependencyPaths = "SuffixDependencyPaths";
		/// <summary>
		/// DependencyPath is singular and DependencyRelationships is plural, and neither equals
		/// either of the two DependencyPaths names above.
		/// </summary>
		public const string DependencyPath = "DependencyPath";
		public const string DependencyRelationships = "DependencyRelationships";
	}
}
