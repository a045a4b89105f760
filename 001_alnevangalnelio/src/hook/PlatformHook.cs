/*
 * Models a platform hook in two forms. PlatformHook is a plain object with settable fields that
 * PlatformHookLoader fills from xml, and its copy constructor builds new BlockScript and
 * SettingCollection objects rather than sharing them. PlatformHookPropertied keeps the same data
 * in a property tree. Name, Type and Merge are read and written straight on Properties, while
 * BlockScript and Settings are child property nodes mirrored by cached PropertiedCollection
 * fields. Those caches are made on the first add, rebuilt from Properties in onPropertiesSet, and
 * forced into existence by IBuild.Prepare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.generators;
using alnevan.galnelio.setting;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.condition;
using alnevan.galnelio.hook;

namespace alnevan.galnelio.hook
{
	public class PlatformHook
	{
		private string _name;
		private PlatformHookType _type;
		private BlockScript _blockScript;
		private HookMergeType _merge;
		private SettingCollection _settings;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public PlatformHookType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public BlockScript BlockScript
		{
			get { return _blockScript; }
			set { _blockScript = value; }
		}

		public HookMergeType Merge
		{
			get { return _merge; }
			set { _merge = value; }
		}

		public SettingCollection Settings
		{
			get { return _settings; }
			set { _settings = value; }
		}

		/// <summary>
		/// Settings starts as an empty collection so a new hook has no null settings, while
		/// BlockScript starts null.
		/// </summary>
		public PlatformHook()
		{
			Settings = new SettingCollection();
		}

		public PlatformHook(PlatformHook platformHook)
		{
			Name = platformHook.Name;
			Type = platformHook.Type;
			Merge = platformHook.Merge;

			// BlockScript stays null on the copy when the source has none.
			if (platformHook.BlockScript != null) BlockScript = new BlockScript(platformHook.BlockScript);

			// Settings always ends non-null: empty when the source has none, otherwise built from
			// the source's.
			Settings = (platformHook == null) || (platformHook.Settings == null) ? new SettingCollection() : new SettingCollection(platformHook.Settings);
		}
	}

	/// <summary>
	/// Provides property backed access for the PlatformHook node.
	/// </summary>
	[StringProperty("Name")]
	[Property<PlatformHookType>("Type")]
	[Property<PropertiedCollection<BlockScriptPropertied>>("BlockScript")]
	[Property<HookMergeType>("Merge")]
	[Property<PropertiedCollection<SettingPropertied>>("Settings")]
	[System.ComponentModel.Bindable(true)]
	public class PlatformHookPropertied : alnevan.galnelio.property.Propertied, IBuild
	{
		/// <summary>
		/// Caches over the BlockScript and Settings child nodes of Properties; each stays null
		/// until a first add, Prepare, or onPropertiesSet finds the child node.
		/// </summary>
		private PropertiedCollection<BlockScriptPropertied> _blockScript;
		private PropertiedCollection<SettingPropertied> _settings;

		public PlatformHookPropertied() : base("PlatformHookPropertied")
		{
		}

		public PlatformHookPropertied(PropertyCollection properties) : base(properties)
		{
		}

		[System.ComponentModel.Bindable(true)]
		public string Name()
		{
			return Properties.String("Name");
		}

		public PlatformHookPropertied Name(string name)
		{
			Properties.String("Name", name);
			return this;
		}

		[System.ComponentModel.Bindable(true)]
		public PlatformHookType Type()
		{
			// Type, like Merge below, falls back to Default when no value is stored.
			return Properties.EnumOrDefault<PlatformHookType>("Type", PlatformHookType.Default);
		}

		public PlatformHookPropertied Type(PlatformHookType type)
		{
			Properties.Enum<PlatformHookType>("Type", type);
			return this;
		}

		[System.ComponentModel.Bindable(true)]
		public IOrdered<BlockScriptPropertied> BlockScript()
		{
			// A hook with no block scripts returns the shared empty ordered list, never null.
			return _blockScript ?? OrderedHelper<BlockScriptPropertied>.Empty;
		}
	
		public PlatformHookPropertied BlockScript(IEnumerable<BlockScriptPropertied> blockScript)
		{
			// A null or empty argument changes nothing and creates no child node. Otherwise the
			// items are appended, not substituted, so two calls with two items each leave four.
			if (blockScript != null && blockScript.Any())
			{
				if (_blockScript == null)
				{
					// The child node is created under Properties with the same name that
					// onPropertiesSet reads back.
					_blockScript = new PropertiedCollection<BlockScriptPropertied>(Properties.New("BlockScript"));
				}
				_blockScript.AddRange(blockScript);
			}
			return this;
		}

		public PlatformHookPropertied AddBlockScript(BlockScriptPropertied blockScript)
		{
			if (_blockScript == null)
			{
				_blockScript = new PropertiedCollection<BlockScriptPropertied>(Properties.New("BlockScript"));
			}
			_blockScript.Add(blockScript);
			return this;
		}

		/// <summary>
		/// Removing before anything was added is a no-op.
		/// </summary>
		public PlatformHookPropertied RemoveBlockScript(BlockScriptPropertied blockScript)
		{
			if (_blockScript != null)
			{
				_blockScript.Remove(blockScript);
			}
			return this;
		}

		[System.ComponentModel.Bindable(true)]
		public HookMergeType Merge()
		{
			return Properties.EnumOrDefault<HookMergeType>("Merge", HookMergeType.Default);
		}

		public PlatformHookPropertied Merge(HookMergeType merge)
		{
			Properties.Enum<HookMergeType>("Merge", merge);
			return this;
		}

		[System.ComponentModel.Bindable(true)]
		public IOrdered<SettingPropertied> Settings()
		{
			return _settings ?? OrderedHelper<SettingPropertied>.Empty;
		}
	
		public PlatformHookPropertied Settings(IEnumerable<SettingPropertied> settings)
		{
			if (settings != null && settings.Any())
			{
				if (_settings == null)
				{
					_settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
				}
				_settings.AddRange(settings);
			}
			return this;
		}

		public PlatformHookPropertied AddSetting(SettingPropertied setting)
		{
			if (_settings == null)
			{
				_settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
			}
			_settings.Add(setting);
			return this;
		}

		public PlatformHookPropertied RemoveSetting(SettingPropertied setting)
		{
			if (_settings != null)
			{
				_settings.Remove(setting);
			}
			return this;
		}


		/// <summary>
		/// Each cache is rebuilt from its child node in the current Properties, or set to null when
		/// that node is missing. This drops collections from an earlier tree, and the getters then
		/// fall back to empty lists.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			_blockScript = Properties.Properties("BlockScript")?.ToPropertiedCollection<BlockScriptPropertied>(null);
			_settings = Properties.Properties("Settings")?.ToPropertiedCollection<SettingPropertied>(null);
		}

		/// <summary>
		/// Creates both child nodes when absent, so the tree holds BlockScript and Settings nodes
		/// even when they have no items.
		/// </summary>
		void IBuild.Prepare()
		{

			if (_blockScript == null)
			{
				_blockScript = new PropertiedCollection<BlockScriptPropertied>(Properties.New("BlockScript"));
			}

			if (_settings == null)
			{
				_settings = new PropertiedCollection<SettingPropertied>(Properties.New("Settings"));
			}
		}
	}
}
