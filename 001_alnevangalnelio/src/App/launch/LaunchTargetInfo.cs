/*
 * Carries information about a launch target: app, group, name, labels, scope, display mode, icon
 * data, an offline flag, sub-app names and a list of sub-app infos. Most values are read and
 * written straight through Properties. App hosts are cached in a HashSet and saved as a '|'-joined
 * string. Sub-app infos are cached as a collection over a nested SubAppInfos property collection,
 * and onPropertiesSet rebuilds both cached values from the stored properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.generators;
using alnevan.galnelio.app;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.launch;

[Bindable(false)]
public class LaunchTargetInfo : Propertied
{
    private static class Names
	{
		public const string LaunchTargetInfo = "LaunchTargetInfo";
		public const string Name             = "Name";
		public const string App              = "App";
		public const string AppGroup         = "AppGroup";
		public const string AppHosts         = "AppHosts";
		public const string AppLabel         = "AppLabel";
		public const string AppScope         = "AppScope";
		public const string Icon             = "Icon";
		public const string IconSvgPathData  = "IconSvgPathData";
		public const string Label            = "Label";
		public const string DisplayMode      = "DisplayMode";
		public const string SubApps          = "SubApps";
		public const string SubAppInfos      = "SubAppInfos";
		public const string IsOfflineEnabled = "IsOfflineEnabled";
	}

	/// <summary>
	/// Null until hosts are added or a non-empty stored string is read.
	/// </summary>
	private HashSet<string>?          _appHosts;
	/// <summary>
	/// Wrapper over the nested SubAppInfos collection; null until its first use or until a load
	/// finds it.
	/// </summary>
	private PropertiedCollection<LaunchTargetSubAppInfo>?       _subAppInfos;
	
	public LaunchTargetInfo() : base(Names.LaunchTargetInfo)
	{
	}
		
	public LaunchTargetInfo(PropertyCollection properties) : base(properties)
	{
	}
	
	public string? App() => Properties.String(Names.App);
	
	public LaunchTargetInfo App(string? app)
	{
		Properties.String(Names.App, app);
		return this;
	}
	
	public string? AppGroup() => Properties.String(Names.AppGroup);
	
	public LaunchTargetInfo AppGroup(string? appGroup)
	{
		Properties.String(Names.AppGroup, appGroup);
		return this;
	}
	
	public string? Name() => Properties.String(Names.Name);
	
	public LaunchTargetInfo Name(string? name)
	{
		Properties.String(Names.Name, name);
		return this;
	}

	public IEnumerable<string> AppHosts() => _appHosts ?? Enumerable.Empty<string>();

	/// <summary>
	/// Adds to any hosts already held rather than replacing them, then rewrites the stored string
	/// once; for example, hosts {A} plus [A, B] give a set of A and B joined with '|'. An empty
	/// input still writes the current set, or an empty string if the set was empty.
	/// </summary>
	public LaunchTargetInfo AppHosts(IEnumerable<string> appHosts)
	{
		createAppHosts();
		foreach (string appHost in appHosts)
			_appHosts!.Add(appHost);
		Properties.String(Names.AppHosts, string.Join("|", _appHosts));
		return this;
	}
	
	/// <summary>
	/// Does nothing when no hosts were ever set.
	/// </summary>
	public LaunchTargetInfo RemoveAppHost(string appHostType)
	{
		if (_appHosts != null)
		{
			_appHosts.Remove(appHostType);
			Properties.String(Names.AppHosts, string.Join("|", _appHosts));
		}

		return this;
	}

	public string? AppLabel() => Properties.String(Names.AppLabel);
	
	public LaunchTargetInfo AppLabel(string? appLabel)
	{
		Properties.String(Names.AppLabel, appLabel);
		return this;
	}

	/// <summary>
	/// A missing scope reads as AppScope.Default, named with its full namespace since inside this
	/// class AppScope also names this method.
	/// </summary>
	public AppScope AppScope() => Properties.EnumOrDefault(Names.AppScope, alnevan.galnelio.app.AppScope.Default);
	
	public LaunchTargetInfo AppScope(AppScope appScope)
	{
		Properties.Enum(Names.AppScope, appScope);
		return this;
	}

	public LaunchDisplayMode DisplayMode() => Properties.EnumOrDefault(Names.DisplayMode, LaunchDisplayMode.Default);
	
	public LaunchTargetInfo DisplayMode(LaunchDisplayMode displayMode)
	{
		Properties.Enum(Names.DisplayMode, displayMode);
		return this;
	}
	/// <summary>
	/// Returns App() passed through StringHelper.NullIfEmpty and falls back to AppGroup() when that
	/// gives null, so an app, when present, takes precedence over its group.
	/// </summary>
	public string? GetTarget() => StringHelper.NullIfEmpty(App()) ?? AppGroup();
	
	public LaunchTargetIcon Icon() => Properties.EnumOrDefault(Names.Icon, LaunchTargetIcon.Default);
	
	public LaunchTargetInfo Icon(LaunchTargetIcon icon)
	{
		Properties.Enum(Names.Icon, icon);
		return this;
	}
	
	public string? IconSvgPathData() => Properties.String(Names.IconSvgPathData);
	
	public LaunchTargetInfo IconSvgPathData(string? iconSvgPathData)
	{
		Properties.String(Names.IconSvgPathData, iconSvgPathData);
		return this;
	}

	/// <summary>
	/// Read with a default of false, so a missing flag means not offline-enabled.
	/// </summary>
	public bool IsOfflineEnabled() => Properties.BoolOrDefault(Names.IsOfflineEnabled, false)!.Value;
	
	
	public LaunchTargetInfo IsOfflineEnabled(bool isOfflineEnabled)
	{
		Properties.Bool(Names.IsOfflineEnabled, isOfflineEnabled);
		return this;
	}
	
	public string? Label() => Properties.String(Names.Label);
	
	public LaunchTargetInfo Label(string? label)
	{
		Properties.String(Names.Label, label);
		return this;
	}

	/// <summary>
	/// SubApps stores plain names through Properties.Strings, separately from the SubAppInfos list
	/// below.
	/// </summary>
	public IEnumerable<string> SubApps() => Properties.Strings(Names.SubApps)!;
	
	public LaunchTargetInfo SubApps(IEnumerable<string>? subApps)
	{
		Properties.Strings(Names.SubApps, subApps);
		return this;
	}

	public LaunchTargetInfo SubAppInfo(LaunchTargetSubAppInfo subAppInfo)
	{
		createSubAppInfos();
		_subAppInfos!.Add(subAppInfo);
		return this;
	}

	public IOrdered<LaunchTargetSubAppInfo> SubAppInfos() =>
		_subAppInfos ?? OrderedHelper<LaunchTargetSubAppInfo>.Empty;

	/// <summary>
	/// Appends to the existing list, creating it first if needed; unlike
	/// LaunchContainerInfo.TargetInfos, it never starts a fresh collection.
	/// </summary>
	public LaunchTargetInfo SubAppInfos(IEnumerable<LaunchTargetSubAppInfo> targetInfos)
	{
		createSubAppInfos();
		_subAppInfos!.AddRange(targetInfos);
		return this;
	}

	private void createSubAppInfos()
	{
		if (_subAppInfos == null)
			_subAppInfos = new(Properties.New(Names.SubAppInfos));
	}

	private void createAppHosts()
	{
		if (_appHosts == null)
			_appHosts = new HashSet<string>();
	}
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		string? appHosts = Properties.String(Names.AppHosts);
		if (!string.IsNullOrEmpty(appHosts))
			_appHosts = new HashSet<string>(appHosts.Split('|'));

		PropertyCollection? subAppInfos = Properties.Properties(Names.SubAppInfos);
		// A missing SubAppInfos collection sets the field to null, so earlier in-memory infos are
		// dropped, whereas app hosts keep their old value when nothing is stored.
		_subAppInfos = subAppInfos?.ToPropertiedCollection<LaunchTargetSubAppInfo>();
	}
}
