/*
 * Holds the Prefix setting of a dynamic section as a string in Properties; onPropertiesSet only
 * defers to the base and IBuild.Prepare does nothing, so the object carries no cached state.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.app.dynamic;

[StringProperty("Prefix")]
[Bindable(true)]
public class Attributes : Propertied, IBuild
{
	public Attributes() : base("Attributes")
	{
	}

	public Attributes(PropertyCollection properties) : base(properties)
	{
	}

	[Bindable(true)] public string? Prefix()                 => Properties.String("Prefix");
	public Attributes Prefix(string? prefix)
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
