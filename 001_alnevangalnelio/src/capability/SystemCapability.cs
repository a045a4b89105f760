/*
 * Names the built-in capabilities and their setting keys as nested constant classes, so callers
 * write paths such as SystemCapability.Core.TreeEntityDef.Setting.PathSeparator instead of raw
 * strings. Each capability class pairs one CapabilityName with a Setting class of keys. That
 * CapabilityName is built from its group prefix plus its own class name. Setting keys sit under
 * their capability, so the same text, such as LevelAttributeName, can appear under two
 * capabilities.
 */
namespace alnevan.galnelio.capability
{
	/// <summary>
	/// Capability definitions for capabilities that are part of the initial setup of each
	/// application.
	/// </summary>
	public static class SystemCapability
	{
		/// <summary>
		/// Settings for capabilities under the Core group; every capability name here carries the
		/// "alnevan_Core." prefix.
		/// </summary>
		public static class Core
		{
			public static class ChildEntityDef
			{
				/// <summary>
				/// Its single setting key names a parent attribute; ParentEntityDef below has the
				/// mirror key for a child attribute.
				/// </summary>
				public const string CapabilityName = "alnevan_Core.ChildEntityDef";

				public static class Setting
				{
					public const string ParentAttributeName = "ParentAttributeName";
				}
			}

			public static class CurrencyDisplayOverrideEntityDef
			{
				public const string CapabilityName = "alnevan_Core.CurrencyDisplayOverrideEntityDef";

				public static class Setting
				{
					public const string CurrencyOverrideAttributeName = "CurrencyOverrideAttributeName";
				}
			}

			public static class ParentEntityDef
			{
				public const string CapabilityName = "alnevan_Core.ParentEntityDef";

				public static class Setting
				{
					public const string ChildAttributeName = "ChildAttributeName";
				}
			}

			public static class ProcessFileEntityDef
			{
				public const string CapabilityName = "alnevan_Core.ProcessFileEntityDef";

				public static class Setting
				{
					public const string AllowFileProcessingFromHubPaths = "AllowFileProcessingFromHubPaths";
				}
			}

			public static class SynchronizedCurrencyChildEntityDef
			{
				public const string CapabilityName = "alnevan_Core.SynchronizedCurrencyChildEntityDef";

				public static class Setting
				{
					public const string SynchronizedCurrencyParentAttributeName = "SynchronizedCurrencyParentAttributeName";
					public const string SynchronizedCurrencyItemsAttributeName = "SynchronizedCurrencyItemsAttributeName";
				}
			}

			public static class TreeEntityDef
			{
				public const string CapabilityName = "alnevan_Core.TreeEntityDef";

				public static class Setting
				{
					public const string NameAttributeName = "NameAttributeName";
					public const string LevelAttributeName = "LevelAttributeName";
					public const string PathAttributeName = "PathAttributeName";
					public const string PathSeparator = "PathSeparator";
					public const string ParentLevelLinkPrefix = "ParentLevelLinkPrefix";
					public const string ParentLevelLinkCount = "ParentLevelLinkCount";
				}
			}
		}

		/// <summary>
		/// Settings for capabilities under the Cost group; names carry the "alnevan_Cost." prefix.
		/// </summary>
		public static class Cost
		{
			public static class CostCodeIndexSegmentEntityDef
			{
				public const string CapabilityName = "alnevan_Cost.CostCodeIndexSegmentEntityDef";

				public static class Setting
				{
					/// <summary>
					/// The key text EntityDefName also appears in CommandParameter and
					/// ConfigEntityConfigurationXml; equal strings compare equal wherever they are
					/// used.
					/// </summary>
					public const string EntityDefName = "EntityDefName";
				}
			}

			public static class CostCodeIndexSegmentExpansion
			{
				public const string CapabilityName = "alnevan_Cost.CostCodeIndexSegmentExpansion";

				public static class Setting
				{
					public const string DelimitedKeyAttributeName = "DelimitedKeyAttributeName";
					/// <summary>
					/// Same key text as TreeEntityDef's LevelAttributeName; only the enclosing
					/// capability tells them apart.
					/// </summary>
					public const string LevelAttributeName = "LevelAttributeName";
					public const string DescriptionAttributeName = "DescriptionAttributeName";
					public const string SegmentAttributePrefix = "SegmentAttributePrefix";
					public const string SegmentNumberFormat = "SegmentNumberFormat";
					/// <summary>
					/// MaxSegments and SegmentNumberFormat are keys only; the limit and the format
					/// come from the stored setting values.
					/// </summary>
					public const string MaxSegments = "MaxSegments";
				}
			}

			public static class CostItemEntityDef
			{
				public const string CapabilityName = "alnevan_Cost.CostItemEntityDef";

				public static class Setting
				{
					/// <summary>
					/// CostUnits is the only setting key of the CostItemEntityDef capability.
					/// </summary>
					public const string CostUnits = "CostUnits";
				}
			}
		}
	}
}
