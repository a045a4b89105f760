/*
 * Holds the Prefix setting for lookup lists as a string in Properties; it keeps no cached fields,
 * onPropertiesSet only defers to the base, and IBuild.Prepare does nothing.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.app.dynamic;

[StringProperty("Prefix")]
[Bindable(true)]
public class LookupLists : Propertied, IBuild
{
	public LookupLists() : base("LookupLists")
	{
	}

	public LookupLists(PropertyCollection properties) : base(properties)
	{
	}

	[Bindable(true)] public string? Prefix()                 => Properties.String("Prefix");
	public LookupLists Prefix(string? prefix)
	{
		Properties.String("Prefix", prefix);
		return this;
	}
	
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
	}
	
	void IBuild.Prepare()
	{
		
	}
}
