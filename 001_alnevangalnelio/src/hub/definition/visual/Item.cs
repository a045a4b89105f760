/*
 * A visual item that keeps its entity definition name, reference type, label, path and optional
 * index in its property collection. Each value has a getter and a fluent setter of the same name,
 * and the setter returns the item so calls can be chained. Datatize fills in the entity definition
 * from an attribute's linked entity definition name.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Item : Visual<Item>, IPathed, ILabeled
    {
        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef() => Properties.String(Names.EntityDef);

        public Item EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        /// <summary>
        /// When no reference type is stored, this returns EntityReferenceType.Default instead of
        /// failing.
        /// </summary>
        [Bindable(true)]
        public EntityReferenceType ReferenceType() => Properties.EnumOrDefault(Names.ReferenceType, EntityReferenceType.Default);

        public Item ReferenceType(EntityReferenceType referenceType)
        {
            Properties.Enum(Names.ReferenceType, referenceType);
            return this;
        }

        public override string Type => Names.Item;

        [Bindable(true)]
        [LabelEditor]
        public string Label() => Properties.String(Names.Label);

        public Item Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        [PathEditor(nameof(EntityDef), (Type)null)]
        public string Path() => Properties.String(Names.Path);

        public Item Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Calls the fluent Path setter and discards the item it returns.
        /// </summary>
        public void SetPath(string path)
        {
            Path(path);
        }

        /// <summary>
        /// Returns null when no index is stored, because the fallback is default(int?).
        /// </summary>
        public int? Index() => Properties.IntOrDefault(Names.Index, default(int?));

        public Item Index(int? index)
        {
            Properties.Int(Names.Index, index);
            return this;
        }

        /// <summary>
        /// The parameterless constructor passes the type name to the base class. The other
        /// constructor wraps a property collection that already exists.
        /// </summary>
        public Item() : base(Names.Item) { }

        public Item(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }

        /// <summary>
        /// Each key's text comes from nameof, so renaming a constant also renames the key that
        /// values are stored and read under.
        /// </summary>
        private static class Names
        {
            public const string Item = nameof(Item);
            public const string Label = nameof(Label);
            public const string Path = nameof(Path);
            public const string Index = nameof(Index);
            public const string EntityDef = nameof(EntityDef);
            public const string ReferenceType = nameof(ReferenceType);
        }

        /// <summary>
        /// Only the attribute's LinkedEntityDefName is read. If it is null or empty, the current
        /// EntityDef stays unchanged.
        /// </summary>
        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
            if (!string.IsNullOrEmpty(entityDefAttribute.LinkedEntityDefName))
            {
                EntityDef(entityDefAttribute.LinkedEntityDefName);
            }
        }
    }
}
