/*
 * Visual whose type name and property-collection name are both "DynamicAttributes", and whose one
 * setting is a path string kept under the "Path" key.
 */
using System;
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual.dynamic;

[Bindable(false)]
public class DynamicAttributes : Visual<DynamicAttributes>, IPathed
{
    public override string Type => "DynamicAttributes";

    [PathEditor]
    [Bindable(true)]
    public string? Path()
    {
        return Properties.String("Path");
    }

    public DynamicAttributes Path(string? path)
    {
        Properties.String("Path", path);
        return this;
    }

    /// <summary>
    /// Void form of the path setter; it writes the same "Path" value and drops the returned
    /// instance.
    /// </summary>
    public void SetPath(string path)
    {
        Path(path);
    }

    public DynamicAttributes() : base("DynamicAttributes")
    {
    }

    public DynamicAttributes(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Empty body: calling it leaves the visual unchanged.
    /// </summary>
    public void Datatize(alnevan.galnelio.entity.EntityDef entityDef, alnevan.galnelio.entity.EntityDefAttribute entityDefAttribute, alnevan.galnelio.entity.EntityDef entityDefAttributeEntityDef)
    {
    }
}
