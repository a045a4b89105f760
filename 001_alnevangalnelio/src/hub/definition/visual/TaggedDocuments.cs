/*
 * Defines a tagged-documents visual whose only setting is a data path stored under the Path key.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual;

[Bindable(false)]
public class TaggedDocuments : Visual<TaggedDocuments>, IPathed
{
    public override string Type => Names.TaggedDocuments;

    #region Names
    static class Names
    {
        // Type name
        public const string TaggedDocuments = nameof(TaggedDocuments);
    }
    #endregion

    [Bindable(true)]
    [PathEditor]
    public string Path()
    {
        // The ! only silences the nullable warning; an unset path is not replaced by a value.
        return Properties.String(nameof(Path))!;
    }
    public TaggedDocuments Path(string path)
    {
        Properties.String(nameof(Path), path);
        return this;
    }

    /// <summary>
    /// Exposes the fluent Path setter as a void call and discards the returned instance.
    /// </summary>
    public void SetPath(string path)
    {
        Path(path);
    }

    /// <summary>
    /// New instances are created under the TaggedDocuments type name.
    /// </summary>
    public TaggedDocuments() : base(Names.TaggedDocuments)
    {
    }

    public TaggedDocuments(PropertyCollection properties) : base(properties)
    {

    }

    public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
    {
    }
}
