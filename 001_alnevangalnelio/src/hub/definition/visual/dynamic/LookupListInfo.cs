/*
 * Links one LookupList with the names of the dynamic attributes that use it. The list is held
 * twice, as the cached _lookupList object and as the nested "LookupList" property collection; the
 * setter writes both together, and onPropertiesSet re-reads the collection after loading.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.generators;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.visual.dynamic;

[Bindable(true)]
[PropertyAttribute<LookupList>("LookupList")]

public partial class LookupListInfo : Propertied, IBuild
{
    private LookupList? _lookupList;

    /// <summary>
    /// Falls back to an empty sequence when nothing is stored, so callers never get null.
    /// </summary>
    public IEnumerable<string> DynamicAttributesUsingLookupList() => Properties.Strings("DynamicAttributesUsingLookupList", true) ?? Enumerable.Empty<string>();
    public LookupListInfo DynamicAttributesUsingLookupList(IEnumerable<string> names)
    {
        Properties.Strings("DynamicAttributesUsingLookupList", names, true);

        return this;
    }

    public LookupListInfo() : base("LookupListInfo")
    {
    }

    public LookupListInfo(PropertyCollection properties) : base(properties)
    {
    }

    [Bindable(true)]
    public LookupList? LookupList() => _lookupList;
    public LookupListInfo LookupList(LookupList? lookupList)
    {
        _lookupList = lookupList;
        Properties.Properties("LookupList", lookupList?.Properties);

        return this;
    }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();
        // If no "LookupList" collection is stored, the cache is reset to null instead of keeping
        // an older object.
        _lookupList = Properties.Properties("LookupList") is { } lookupListProperties ? new LookupList(lookupListProperties) : null;
    }

    void IBuild.Prepare()
    {
    }
}
