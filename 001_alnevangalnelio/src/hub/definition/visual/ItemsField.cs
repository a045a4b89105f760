/*
 * Serves as the shared base for column definitions in an items view. It stores a header label,
 * grouping name, path, path scope, size mode, data type and an obsolete width ratio as properties.
 * It also keeps three nested parts as cached wrappers: a column-visible condition, filtering
 * settings and sorting settings. The fluent setters write to Properties and return the concrete
 * subclass through the self-referencing type parameter T. onPropertiesSet rebuilds the cached
 * wrappers when a field is loaded from existing properties. ApplyDataTag and Datatize copy
 * metadata such as the required flag, visibility, label and data type onto the field.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// T is the concrete subclass itself, for example a class declared as ItemsField of its own
    /// type, which lets every setter return that subclass for chaining.
    /// </summary>
    public abstract class ItemsField<T> : Visual<T>, IItemsField
        where T : ItemsField<T>
    {
        protected ConditionCollection _visibleWhen;
        protected ConditionCollection _enabledWhen;
        protected ConditionCollection _columnVisibleWhen;

        private ItemsFieldFiltering _filtering;
        private ItemsFieldSorting _sorting;

        public ItemsField(string name)
            : base(name)
        { 
        }

        public ItemsField(PropertyCollection properties)
            : base(properties)
        { 
        }

        [Bindable(true)]
        [LabelEditor]
        public string HeaderLabel()
        {
            return Properties.String(Names.HeaderLabel);
        }

        [Bindable(true)]
        [FieldGroupingEditor]
        public string FieldGrouping()
        {
            return Properties.String(Names.FieldGrouping);
        }

        public T FieldGrouping(string fieldGrouping)
        {
            Properties.String(Names.FieldGrouping, fieldGrouping);

            // The cast succeeds because of the where T : ItemsField<T> constraint, as long as a
            // subclass passes its own type as T.
            return this as T;
        }

        /// <summary>
        /// A void wrapper around the chaining setter, for callers that need a plain setter method.
        /// </summary>
        public void SetFieldGrouping(string fieldGrouping)
        {
            FieldGrouping(fieldGrouping);
        }
        
        [Bindable(true)]
        [PathEditor]
        public virtual string Path()
        {
            return Properties.String(Names.Path);
        }

        public void SetPath(string path)
        {
            Path(path);
        }

        [Bindable(true)]
        public ItemsFieldFiltering Filtering()
        {
            return _filtering;
        }

        /// <summary>
        /// Keeps the stored child and the cached wrapper in step: the wrapper's property collection
        /// is stored under Filtering and the wrapper itself is cached. Passing null hands null to
        /// the store and clears the cache.
        /// </summary>
        public T Filtering(ItemsFieldFiltering filtering)
        {
            Properties.Properties(Names.Filtering, filtering?.Properties);
            _filtering = filtering;

            return this as T;
        }

        [Bindable(true)]
        public ItemsFieldSorting Sorting()
        {
            return _sorting;
        }

        public T Sorting(ItemsFieldSorting sorting)
        {
            // Same pairing as Filtering: the stored Sorting child and the cached _sorting field
            // are set together.
            Properties.Properties(Names.Sorting, sorting?.Properties);
            _sorting = sorting;

            return this as T;
        }

        [Bindable(true)]
        public PathScope PathScope()
        {
            // Falls back to PathScope.Default when no scope is stored.
            return Properties.EnumOrDefault(Names.PathScope, alnevan.galnelio.hub.definition.visual.PathScope.Default);
        }

        [Obsolete("Deprecated and not used in favor of size mode.")]
        public double? WidthRatio()
        {
            return Properties.DoubleOrDefault(Names.WidthRatio, null);
        }

        public T HeaderLabel(string headerLabel)
        {
            Properties.String(Names.HeaderLabel, headerLabel);

            return this as T;
        }

        public T Path(string path)
        {
            Properties.String(Names.Path, path);

            return this as T;
        }

        public T PathScope(PathScope pathScope)
        {
            Properties.Enum(Names.PathScope, pathScope);

            return this as T;
        }

        [Obsolete("Deprecated and not used in favor of size mode.")]
        public T WidthRatio(double? widthRatio)
        {
            Properties.Double(Names.WidthRatio, widthRatio);

            return this as T;
        }

        /// <summary>
        /// Scales the ratio before storing it, for example 0.5 with a modifier of 2 stores 1.0. A
        /// null ratio stays null whatever the modifier is.
        /// </summary>
        [Obsolete("Deprecated and not used in favor of size mode.")]
        public T WidthRatio(double? widthRatio, double widthModifier)
        {
            if (widthRatio != null)
            {
                widthRatio *= widthModifier;
            }

            Properties.Double(Names.WidthRatio, widthRatio);

            return this as T;
        }

        [Bindable(true)]
        public Condition ColumnVisibleWhen()
        {
            // Null when no column condition exists; otherwise the first stored condition, or null
            // when the collection is empty.
            var columnVisibleWhen = _columnVisibleWhen;

            if (columnVisibleWhen == null)
            {
                return null;
            }

            return columnVisibleWhen.FirstOrDefault();
        }

        public T ColumnVisibleWhen(Condition columnVisibleWhen)
        {
            // The previous condition is always cleared, so null removes the column condition and a
            // non-null one replaces it. The child collection is only created when a condition is
            // given.
            _columnVisibleWhen?.Clear();

            if (columnVisibleWhen != null)
            {
                if (_columnVisibleWhen == null)
                {
                    _columnVisibleWhen = new ConditionCollection(Properties.New(Names.ColumnVisibleWhen));
                }

                _columnVisibleWhen.Add(columnVisibleWhen);
            }

            return this as T;
        }

        [Bindable(true)]
        public ItemsFieldSizeMode SizeMode()
        {
            // Auto is used when no size mode has been stored.
            return Properties.EnumOrDefault(Names.SizeMode, ItemsFieldSizeMode.Auto);
        }

        public T SizeMode(ItemsFieldSizeMode sizeMode)
        {
            Properties.Enum(Names.SizeMode, sizeMode);

            return this as T;
        }

        /// <summary>
        /// Runs the current header label through the tokenizer and stores the result, so the label
        /// text is replaced in place.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            HeaderLabel(tokenizer(HeaderLabel()));
        }
        
        /// <summary>
        /// This base version only copies the attribute's data type onto the field;
        /// entityDefAttribute is dereferenced and so must not be null.
        /// </summary>
        public virtual void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
            DataType(entityDefAttribute.DataType);
        }

        [Bindable(true)]
        public EntityAttributeDataType DataType()
        {
            // Default is returned when no data type has been stored.
            return Properties.EnumOrDefault(Names.DataType, EntityAttributeDataType.Default);
        }

        public ItemsField<T> DataType(EntityAttributeDataType dataType)
        {
            Properties.Enum(Names.DataType, dataType);

            return this;
        }

        /// <summary>
        /// Applies the tag with the required-flag handling switched on.
        /// </summary>
        public override void ApplyDataTag(DataTag dataTag)
        {
            ApplyDataTag(dataTag, true);
        }

        /// <summary>
        /// A null tag changes nothing. With checkIsRequired, an explicit True makes the field
        /// required and clears any RequiredWhen condition, and the AlwaysValidateIsRequired value
        /// is copied whatever it is. An explicit False for visibility hides the column through a
        /// constant false condition. A non-empty label replaces the header label, while an empty or
        /// null label leaves it alone.
        /// </summary>
        public void ApplyDataTag(DataTag dataTag, bool checkIsRequired)
        {
            if (dataTag == null)
            {
                return;
            }

            if (checkIsRequired)
            {
                if (dataTag.IsRequired == BooleanType.True)
                {
                    IsRequired(true);
                    RequiredWhen(null);
                }

                AlwaysValidateIsRequired(dataTag.AlwaysValidateIsRequired);
            }    
            
            if (dataTag.IsVisible == BooleanType.False)
            {
                ColumnVisibleWhen(new ConstantCondition(false));
            }

            if (!String.IsNullOrEmpty(dataTag.Label))
            {
                HeaderLabel(dataTag.Label);
            }
            
        }

        /// <summary>
        /// After the base has run, any stored ColumnVisibleWhen, Filtering and Sorting children are
        /// wrapped into the cached fields; a missing child leaves its field untouched.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            var columnVisibleWhen = Properties.Properties(Names.ColumnVisibleWhen);

            if (columnVisibleWhen != null)
            {
                _columnVisibleWhen = new ConditionCollection(columnVisibleWhen);
            }

            var filtering = Properties.Properties(Names.Filtering);

            if (filtering != null)
            {
                _filtering = new ItemsFieldFiltering(filtering);
            }

            var sorting = Properties.Properties(Names.Sorting);

            if (sorting != null)
            {
                _sorting = new ItemsFieldSorting(sorting);
            }
        }

        static class Names
        {
            public const string HeaderLabel = "HeaderLabel";
            public const string FieldGrouping = "FieldGrouping";
            public const string Path = "Path";
            public const string PathScope = "PathScope";
            public const string DataType = "DataType";
            public const string WidthRatio = "WidthRatio";
            public const string SizeMode = "SizeMode";
            public const string DataTag = "DataTag";
            public const string ColumnVisibleWhen = "ColumnVisibleWhen";
            public const string Filtering = "Filtering";
            public const string Sorting = "Sorting";
        }
    }
}
