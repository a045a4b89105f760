/*
 * Base for data-bound fields that keeps label, path, path scope, data type and tooltip path as
 * named entries in the Properties inherited from Visual<T>. Each setter writes its entry and
 * returns the object typed as the concrete subclass, so calls chain. Datatize takes the data type
 * from an entity attribute. ApplyDataTag derives a label from a data tag, and culturize sends the
 * label through a tokenizer after the base step.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Subclasses pass themselves as T (File : Field&lt;File&gt;), which is what makes the as-casts
    /// in the setters yield this rather than null.
    /// </summary>
    public abstract class Field<T> : Visual<T>, IPathed, ILabeled where T : Visual
    {
        #region Names
        private static class Names
        {
            public const string Label = nameof(Label);
            public const string Path = nameof(Path);
            public const string PathScope = nameof(PathScope);
            public const string DataType = nameof(DataType);
            public const string ToolTipPath = nameof(ToolTipPath);
        }
        #endregion

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public T Label(string label)
        {
            Properties.String(Names.Label, label);

            return this as T;
        }

        [Bindable(true)]
        [PathEditor]
        public virtual String Path()
        {
            return Properties.String(Names.Path);
        }

        public T Path(string path)
        {
            Properties.String(Names.Path, path);

            return this as T;
        }

        /// <summary>
        /// Non-fluent form of Path(string) for callers that need a void setter.
        /// </summary>
        public void SetPath(string path)
        {
            Path(path);
        }

        [Bindable(true)]
        public PathScope PathScope()
        {
            // Inside this class, PathScope in an expression names the method group, so the enum's
            // Default member is reached through the namespace-qualified visual.PathScope.
            return Properties.EnumOrDefault<PathScope>(Names.PathScope, visual.PathScope.Default);
        }

        public T PathScope(PathScope pathScope)
        {
            Properties.Enum(Names.PathScope, pathScope);

            return this as T;
        }

        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            return Properties.EnumOrDefault<EntityAttributeDataType>(Names.DataType, EntityAttributeDataType.Default);
        }

        public T DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum(Names.DataType, dataType);

            return this as T;
        }

        [Bindable(true)]
        [PathEditor]
        public virtual string ToolTipPath()
        {
            return Properties.String(Names.ToolTipPath);
        }

        public T ToolTipPath(string path)
        {
            Properties.String(Names.ToolTipPath, path);

            return this as T;
        }

        public Field(string name) : 
            base(name)
        {
        }

        public Field(PropertyCollection properties) : 
            base(properties)
        {
        }

        /// <summary>
        /// Copies only the attribute's data type and does not read either entity definition; a null
        /// attribute leaves DataType unchanged.
        /// </summary>
        public virtual void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
            if (entityDefAttribute != null)
            {
                DataType(entityDefAttribute.DataType);
            }
        }

        /// <summary>
        /// The base handling runs first. A given tag overwrites Label with its label. With no tag,
        /// an empty Label is filled from the DataTag() string in braces, so DataTag() "Title" gives
        /// "{Title}", while a non-empty Label is kept.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            base.ApplyDataTag(dataTag);

            if (dataTag != null)
            {
                Label(dataTag.Label);
            }
            else if (string.IsNullOrEmpty(Label()) && ! string.IsNullOrEmpty(DataTag()))
            {
                Label("{" + DataTag() + "}");
            }
        }

        /// <summary>
        /// Base culturization runs before the label is replaced by the tokenizer's result for it.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);

            Label(tokenizer(Label()));
        }
    }
}
