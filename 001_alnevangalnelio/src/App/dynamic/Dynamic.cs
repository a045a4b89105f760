/*
 * Groups an Attributes part and a LookupLists part, each kept both as a cached wrapper and as a
 * nested property collection under its own name. Both constructors call OnInitialize, which
 * creates an empty part for any one still missing, so a new Dynamic leaves construction with both
 * parts present.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.generators;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.app.dynamic;

[PropertyAttribute<Attributes>("Attributes")] 
[PropertyAttribute<LookupLists>("LookupLists")] 
[Bindable(true)]
public class Dynamic : Propertied, IBuild
{
	private Attributes? _attributes;
	private LookupLists? _lookupLists;

	public Dynamic() : base("Dynamic")
	{
		OnInitialize();
	}

	public Dynamic(PropertyCollection properties) : base(properties)
	{
		OnInitialize();
	}

	/// <summary>
	/// Only null parts are replaced, so any part already set is kept.
	/// </summary>
	private void OnInitialize()
	{
		if (Attributes() == null)
			Attributes(new Attributes());

		if (LookupLists() == null)
			LookupLists(new LookupLists());
	}

	[Bindable(true)] public Attributes? Attributes() => _attributes;
	/// <summary>
	/// The setter updates the cached field and the nested properties together; passing null clears
	/// both.
	/// </summary>
	public Dynamic Attributes(Attributes? attributes)
	{
		_attributes = attributes;
		Properties.Properties("Attributes", attributes?.Properties);
		return this;
	}
	
	[Bindable(true)] public LookupLists? LookupLists() => _lookupLists;
	public Dynamic LookupLists(LookupLists? lookupLists)
	{
		_lookupLists = lookupLists;
		Properties.Properties("LookupLists", lookupLists?.Properties);
		return this;
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		// Unlike the setters, a missing nested collection resets the cached part to null here.
		_attributes = Properties.Properties("Attributes") is { } p1 ? new(p1) : null;
		_lookupLists = Properties.Properties("LookupLists") is { } p2 ? new(p2) : null;
	}
	
	void IBuild.Prepare()
	{
		
	}
}
