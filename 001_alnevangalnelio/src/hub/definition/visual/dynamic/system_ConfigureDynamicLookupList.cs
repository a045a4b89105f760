/*
 * Visual that configures dynamic lookup lists. Path, Prefix and LabelPath are plain strings in its
 * own property collection, while the lookup-list infos, the Reuse settings and the Create settings
 * are nested objects, each cached in a field and mirrored into a named sub-collection. Their
 * setters drop the old sub-collection before attaching the new one, and onPropertiesSet rebuilds
 * the three caches from whatever sub-collections were loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.hub.definition.visual.dynamic;

[Bindable(false)]
public class system_ConfigureDynamicLookupList : Visual<system_ConfigureDynamicLookupList>, IPathed
{
    public override string Type => "system_ConfigureDynamicLookupList";

    [PathEditor]
    [Bindable(true)]
    public string? Path()
    {
        return Properties.String("Path");
    }

    public system_ConfigureDynamicLookupList Path(string? path)
    {
        Properties.String("Path", path);
        return this;
    }

    public string? Prefix()
    {
        return Properties.String("Prefix");
    }

    public system_ConfigureDynamicLookupList Prefix(string? prefix)
    {
        Properties.String("Prefix", prefix);
        return this;
    }


    /// <summary>
    /// Null until set or loaded; the getter then yields an empty sequence.
    /// </summary>
    private PropertiedCollection<LookupListInfo>? _dynamicLookupListsInfo;
    [Bindable(false)]
    public IEnumerable<LookupListInfo> DynamicLookupListsInfo() => _dynamicLookupListsInfo ?? Enumerable.Empty<LookupListInfo>();
    /// <summary>
    /// Replaces rather than appends: the old sub-collection is removed and a fresh one is filled,
    /// so calling with [a, b] and then [c] leaves only c.
    /// </summary>
    public system_ConfigureDynamicLookupList DynamicLookupListsInfo(IEnumerable<LookupListInfo> dynamicLookupListsInfo)
    {
        if (_dynamicLookupListsInfo is not null)
        {
            Properties.Remove(_dynamicLookupListsInfo.Properties);
        }
        _dynamicLookupListsInfo = new PropertiedCollection<LookupListInfo>(Properties.New("DynamicLookupListsInfo"));
        _dynamicLookupListsInfo.AddRange(dynamicLookupListsInfo);
    
        return this;
    }

    /// <summary>
    /// LabelPath carries the path-editor attribute like Path, while Prefix does not.
    /// </summary>
    [PathEditor]
    [Bindable(true)]
    public string? LabelPath()
    {
        return Properties.String("LabelPath");
    }
    public system_ConfigureDynamicLookupList LabelPath(string? labelPath)
    {
        Properties.String("LabelPath", labelPath);
        return this;
    }

    private Reuse? _reuse;
    public Reuse? Reuse() => _reuse;
    /// <summary>
    /// Removes the previous Reuse properties first; passing null clears the cached object and hands
    /// null to the store.
    /// </summary>
    public system_ConfigureDynamicLookupList Reuse(Reuse? reuse)
    {
        if (_reuse is not null)
        {
            Properties.Remove(_reuse.Properties);
        }
        _reuse = reuse;
        Properties.Properties("Reuse", reuse?.Properties);
        return this;
    }

    private Create? _create;
    public Create? Create() => _create;
    /// <summary>
    /// Follows the same replace pattern as Reuse, under the "Create" key.
    /// </summary>
    public system_ConfigureDynamicLookupList Create(Create? create)
    {
        if (_create is not null)
        {
            Properties.Remove(_create.Properties);
        }
        _create = create;
        Properties.Properties("Create", create?.Properties);
        return this;
    }

    public system_ConfigureDynamicLookupList() : base("system_ConfigureDynamicLookupList")
    {
    }

    public system_ConfigureDynamicLookupList(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Void wrapper over the fluent Path setter.
    /// </summary>
    public void SetPath(string path)
    {
        Path(path);
    }

    public void Datatize(alnevan.galnelio.entity.EntityDef entityDef, alnevan.galnelio.entity.EntityDefAttribute entityDefAttribute, alnevan.galnelio.entity.EntityDef entityDefAttributeEntityDef)
    {
    }

    /// <summary>
    /// Each nested part is rebuilt only when its sub-collection exists; a missing one leaves the
    /// matching field as it was.
    /// </summary>
    protected override void onPropertiesSet()
    {
        var dynamicLookupListsInfoProperties = Properties.Properties("DynamicLookupListsInfo");
        if (dynamicLookupListsInfoProperties is not null)
        {
            _dynamicLookupListsInfo = new PropertiedCollection<LookupListInfo>(dynamicLookupListsInfoProperties);
        }

        var reuseProperties = Properties.Properties("Reuse");
        if (reuseProperties is not null)
        {
            _reuse = new Reuse(reuseProperties);
        }

        var createProperties = Properties.Properties("Create");
        if (createProperties is not null)
        {
            _create = new Create(createProperties);
        }
    }

}
