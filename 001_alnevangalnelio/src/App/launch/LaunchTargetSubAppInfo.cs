/*
 * Holds one sub-app entry of a launch target info: a label and a target string, both stored
 * directly in Properties and written through chaining setters.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch;

[Bindable(false)]
public class LaunchTargetSubAppInfo : Propertied
{
	private static class Names
	{
		public const string LaunchTargetSubAppInfo = "LaunchTargetSubAppInfo";
		public const string Label                  = "Label";
		public const string Target                 = "Target";
	}
	
	public LaunchTargetSubAppInfo() : base(Names.LaunchTargetSubAppInfo)
	{
	}
		
	public LaunchTargetSubAppInfo(PropertyCollection properties) : base(properties)
	{
	}

	public string? Label() => Properties.String(Names.Label);
	
	public LaunchTargetSubAppInfo Label(string? label)
	{
		Properties.String(Names.Label, label);
		return this;
	}

	/// <summary>
	/// Kept as a plain string under the Target key; nothing here checks it against a launch target.
	/// </summary>
	public string? Target() => Properties.String(Names.Target);
	
	public LaunchTargetSubAppInfo Target(string? target)
	{
		Properties.String(Names.Target, target);
		return this;
	}
}
