/*
 * Describes one launch target: string and enum settings such as app, paths, display mode, icon and
 * label kept directly in Properties, plus two string sets and an optional permission kept in
 * cached fields. The app hosts and containers sets are HashSets saved as '|'-joined strings,
 * rewritten on every add or remove. The permission is cached and saved as a nested collection, and
 * onPropertiesSet rebuilds all three cached values from the stored properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.generators;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.app.launch;

[Bindable(true)]
public class LaunchTarget : Propertied
{
	private static class Names
	{
		public const string LaunchTarget  = "LaunchTarget";
		public const string App           = "App";
		public const string AppPath       = "AppPath";
		public const string AppGroup      = "AppGroup";
		public const string Name          = "Name";
		public const string NamePath      = "NamePath";
		public const string AppHosts      = "AppHosts";
		public const string Containers    = "Containers";
		public const string DisplayMode   = "DisplayMode";
		public const string Icon          = "Icon";
		public const string IconSvgPathData = "IconSvgPathData";
		public const string Label         = "Label";
		public const string Permission    = "Permission";
		public const string Disabled      = "Disabled";
	}

	/// <summary>
	/// Both sets stay null until the first add or until a non-empty stored string is read, so their
	/// getters fall back to an empty sequence.
	/// </summary>
	private HashSet<string>? _appHosts;
	private HashSet<string>? _containers;
	/// <summary>
	/// Cached wrapper over the nested Permission collection, set together with it by the setter.
	/// </summary>
	private Permission? _permission;
		
	public LaunchTarget() : base(Names.LaunchTarget)
	{
	}
		
	public LaunchTarget(PropertyCollection properties) : base(properties)
	{
	}
	
	/// <summary>
	/// Each string setting pairs a getter with a same-named setter that writes the key from Names
	/// and returns this, so calls can be chained.
	/// </summary>
	[Bindable(true)] public string? App() => Properties.String(Names.App);
	public LaunchTarget App(string? app)
	{
		Properties.String(Names.App, app);
		return this;
	}
	
	[Bindable(true)][PathEditor] public string? AppPath() => Properties.String(Names.AppPath);
	
	public LaunchTarget AppPath(string? appPath)
	{
		Properties.String(Names.AppPath, appPath);
		return this;
	}
	
	[Bindable(true)] public string? AppGroup() => Properties.String(Names.AppGroup);
	public LaunchTarget AppGroup(string? appGroup)
	{
		Properties.String(Names.AppGroup, appGroup);
		return this;
	}
	
	[Bindable(true)] public string? Name() => Properties.String(Names.Name);
	public LaunchTarget Name(string? name)
	{
		Properties.String(Names.Name, name);
		return this;
	}
	
	[Bindable(true)][PathEditor] public string? NamePath() => Properties.String(Names.NamePath);
	public LaunchTarget NamePath(string? namePath)
	{
		Properties.String(Names.NamePath, namePath);
		return this;
	}
	
	public LaunchTarget AppHost(string appHostType)
	{
		createAppHosts();
		_appHosts!.Add(appHostType);
		// The whole set is rewritten each time: with hosts "X" and "Y" the stored value joins both
		// with '|' in set enumeration order, and adding "X" again changes nothing.
		Properties.String(Names.AppHosts!, string.Join("|", _appHosts));
		return this;
	}
	
	[Bindable(true)]
	[AppHostsEditor("AppHost", "RemoveAppHost")]
	public IEnumerable<string> AppHosts() => _appHosts ?? Enumerable.Empty<string>();
	
	/// <summary>
	/// Without a set there is nothing stored to change, so the call returns at once; removing the
	/// last host stores an empty string, which reads back as no set.
	/// </summary>
	public LaunchTarget RemoveAppHost(string appHostType)
	{
		if (_appHosts != null)
		{
			_appHosts.Remove(appHostType);
			Properties.String(Names.AppHosts, string.Join("|", _appHosts));
		}
		return this;
	}
	
	/// <summary>
	/// Uses the same join scheme as the app hosts, under the Containers key.
	/// </summary>
	public LaunchTarget Container(string container)
	{
		createContainers();
        _containers!.Add(container);
        Properties.String(Names.Containers!, string.Join("|", _containers));
        return this;
	}
	
	[Bindable(true)]
	[LaunchContainerEditor("Container", "RemoveContainer")]
	public IEnumerable<string> Containers() => _containers ?? Enumerable.Empty<string>();
	
	public LaunchTarget RemoveContainer(string container)
	{
		if (_containers != null)
		{
			_containers.Remove(container);
			Properties.String(Names.Containers, string.Join("|", _containers));
		}
		return this;
	}

	/// <summary>
	/// Falls back to LaunchDisplayMode.Default when no value is stored; Icon uses
	/// LaunchTargetIcon.Default the same way.
	/// </summary>
	[Bindable(true)]
	public LaunchDisplayMode DisplayMode() => Properties.EnumOrDefault(Names.DisplayMode, LaunchDisplayMode.Default);
	
	public LaunchTarget DisplayMode(LaunchDisplayMode displayMode)
	{
		Properties.Enum(Names.DisplayMode, displayMode);
		return this;
	}

	[Bindable(true)]
	public LaunchTargetIcon Icon() => Properties.EnumOrDefault(Names.Icon, LaunchTargetIcon.Default);
	
	public LaunchTarget Icon(LaunchTargetIcon icon)
	{
		Properties.Enum(Names.Icon, icon);
		return this;
	}
	
	[Bindable(true)]
	[SvgIconEditor]
	public string? IconSvgPathData() => Properties.String(Names.IconSvgPathData);
	
	public LaunchTarget IconSvgPathData(string? iconSvgPathData)
	{
		Properties.String(Names.IconSvgPathData, iconSvgPathData);
		return this;
	}

	[Bindable(true)]
	[LabelEditor]
	public string? Label() => Properties.String(Names.Label);
	
	public LaunchTarget Label(string? label)
	{
		Properties.String(Names.Label, label);
		return this;
	}
	
	[Bindable(true)]
	public Permission? Permission() => _permission;
	
	/// <summary>
	/// Stores the permission's nested properties, or null when permission is null, alongside the
	/// cached wrapper.
	/// </summary>
	public LaunchTarget Permission(Permission? permission)
	{
		_permission = permission;
		Properties.Properties(Names.Permission, permission?.Properties);
		return this;
	}
	
	/// <summary>
	/// Read without an explicit default and returned as a nullable bool.
	/// </summary>
	[Bindable(true)]
	public bool? Disabled() => Properties.BoolOrDefault(Names.Disabled);
	
	public LaunchTarget Disabled(bool? disabled)
	{
		Properties.Bool(Names.Disabled, disabled);
		return this;
	}
	
	/// <summary>
	/// Creates the set once, so later adds extend it.
	/// </summary>
	private void createAppHosts()
	{
		if (_appHosts == null)
			_appHosts = new HashSet<string>();
	}
	
	private void createContainers()
	{
		if (_containers == null)
			_containers = new HashSet<string>();
	}

	/// <summary>
	/// A null or empty stored string leaves the matching set field as it was, and a missing
	/// permission collection leaves _permission unchanged.
	/// </summary>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		string? appHosts = Properties.String(Names.AppHosts);
		if (!string.IsNullOrEmpty(appHosts))
			_appHosts = new HashSet<string>(appHosts.Split('|'));
		string? containers = Properties.String(Names.Containers);
		if (!string.IsNullOrEmpty(containers))
			_containers = new HashSet<string>(containers.Split('|'));
		PropertyCollection? permissionProperties = Properties.Properties(Names.Permission);
		if (permissionProperties != null)
			_permission = new Permission(permissionProperties);
	}
}
