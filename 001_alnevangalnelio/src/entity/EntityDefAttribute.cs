/*
 * Holds the definition of one entity attribute as a mutable set of settings: name and data types,
 * display text, configuration, search, sort and persistence flags, link, lookup and template
 * targets, a data function with its parameters, and nested collections for default values,
 * propagations, aggregates, item defaults and attribute groups. Each nested collection stays null
 * until it is assigned, created on first use by an Add method, or replaced with an empty one by
 * Prepare. The copy constructor assigns scalar settings through their properties and rebuilds each
 * present nested object as a new instance, and EntityDefAttributeList relies on it when it copies
 * a whole list.
 */
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.entity.data.calculated;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// 属性定义对象
    /// </summary>
    [Loader(typeof(EntityDefAttributeLoader))]
    [Bindable(true)]
    public class EntityDefAttribute : IBuild, IEntityDefAttribute
    {
        private string _name;
        private EntityAttributeDataType _dataType;

        private string _label;
        private string _description;

        private bool _isConfigurable;
        private bool _isMultiLineInConfig;
        private bool _isUniqueInHierarchy;
        private bool _isInherited;

        private bool _isRequired;
        private BooleanType _isSearchable;
        private BooleanType _isSortable;
        private BooleanType _isTokenizable;
        private BooleanType _ignoreCurrencyPrecision;

        private string _linkedEntityDefName;
        private long _maxLength;

        private List<DefaultValueBase> _defaultValues;

        private EntityReferenceType _referenceType;
        private EntityAttributeType _type;

        private CalculatedSetting _calculatedSetting;

        private string _linkedEntityDefMode;

        private string _lookupListName;

        private string _dataSourceName;

        private string _template;

        private Cardinality _cardinality;

        /// <summary>
        /// _isDataFunction is never assigned directly; only the DataFunction setter derives it,
        /// which keeps it in step with _dataFunction.
        /// </summary>
        private bool _isDataFunction;
        private string _dataFunction;
        private EntityAttributeRuntimeType _runtimeType;
        private ParameterCollection _dataFunctionParameters;

        private PropagationCollection _propagationCollection;      

        private AggregateDefCollection _aggregateDefCollection;

        private bool _excludeFromReportFilter;

        public int NameId { get; set; }
        /// <summary>
        /// EntityDefAttributeList files each definition under this value when it is added and looks
        /// it up by it later, so renaming a definition that already sits in a list leaves it filed
        /// under its old name.
        /// </summary>
        [Bindable(true)]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// EntityDefAttributeList reads this once, in Add, to group the definition by data type;
        /// changing it afterwards does not move the definition between that list's groups.
        /// </summary>
        [Bindable(true)]
        public EntityAttributeDataType DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public bool IsConfigurable
        {
            get
            {
                return _isConfigurable;
            }
            set
            {
                _isConfigurable = value;
            }
        }

        public bool IsMultiLineInConfig
        {
            get
            {
                return _isMultiLineInConfig;
            }
            set
            {
                _isMultiLineInConfig = value;
            }
        }

        /// <summary>
        /// EntityDefAttributeList.Add samples this to place the definition in its
        /// unique-in-hierarchy sublist; flipping it later does not update a list that already holds
        /// the definition.
        /// </summary>
        public bool IsUniqueInHierarchy
        {
            get
            {
                return _isUniqueInHierarchy;
            }
            set
            {
                _isUniqueInHierarchy = value;
            }
        }

        public bool IsInherited
        {
            get
            {
                return _isInherited;
            }
            set
            {
                _isInherited = value;
            }
        }

        public bool IsRequired
        {
            get
            {
                return _isRequired;
            }
            set
            {
                _isRequired = value;
            }
        }

        public BooleanType IsSearchable
        {
            get
            {
                return _isSearchable;
            }
            set
            {
                _isSearchable = value;
            }
        }

        public BooleanType IsSortable
        {
            get
            {
                return _isSortable;
            }
            set
            {
                _isSortable = value;
            }
        }

        public BooleanType IsTokenizable
        {
            get
            {
                return _isTokenizable;
            }
            set
            {
                _isTokenizable = value;
            }
        }

        /// <summary>
        /// Starts as BooleanType.True, so a definition counts as persisted until told otherwise;
        /// EntityDefAttributeList treats only an explicit BooleanType.False as non-persisted.
        /// </summary>
        private BooleanType _isPersisted = BooleanType.True;

        public BooleanType IsPersisted
        {
            get
            {
                return _isPersisted;
            }
            set
            {
                _isPersisted = value;
            }
        }

        public BooleanType IgnoreCurrencyPrecision
        {
            get
            {
                return _ignoreCurrencyPrecision;
            }
            set
            {
                _ignoreCurrencyPrecision = value;
            }
        }

        public string LinkedEntityDefName
        {
            get
            {
                return _linkedEntityDefName;
            }
            set
            {
                _linkedEntityDefName = value;
            }
        }

        public long MaxLength
        {
            get
            {
                return _maxLength;
            }
            set
            {
                _maxLength = value;
            }
        }

        /// <summary>
        /// Null until it is assigned, appended to through AddDefaultValues, or replaced with an
        /// empty list by Prepare; the setter swaps the list reference and does not merge entries.
        /// </summary>
        public List<DefaultValueBase> DefaultValues
        {
            get
            {
                return _defaultValues;
            }
            set
            {
                _defaultValues = value;
            }
        }

        public EntityReferenceType ReferenceType
        {
            get
            {
                return _referenceType;
            }
            set
            {
                _referenceType = value;
            }
        }

        public EntityAttributeType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public CalculatedSetting CalculatedSetting
        {
            get
            {
                return _calculatedSetting;
            }
            set
            {
                _calculatedSetting = value;
            }
        }

        public string LinkedEntityDefMode
        {
            get
            {
                return _linkedEntityDefMode;
            }
            set
            {
                _linkedEntityDefMode = value;
            }
        }

        public string LookupListName
        {
            get
            {
                return _lookupListName;
            }
            set
            {
                _lookupListName = value;
            }
        }

        public string DataSourceName
        {
            get
            {
                return _dataSourceName;
            }
            set
            {
                _dataSourceName = value;
            }
        }

        public string Template
        {
            get
            {
                return _template;
            }
            set
            {
                _template = value;
            }
        }

        public Cardinality Cardinality
        {
            get
            {
                return _cardinality;
            }
            set
            {
                _cardinality = value;
            }
        }

        /// <summary>
        /// Has no setter and reads the flag that the DataFunction setter derives: it becomes true
        /// after any non-empty string is assigned and false after null or an empty string, so
        /// assigning DataFunction = "" turns it off again.
        /// </summary>
        public bool IsDataFunction
        {
            get
            {
                return _isDataFunction;
            }
        }

        public string DataFunction
        {
            get
            {
                return _dataFunction;
            }
            set
            {
                _dataFunction = value;
                // Because the flag is derived here, every path that assigns DataFunction,
                // including the copy constructor, leaves IsDataFunction consistent with the stored
                // string.
                _isDataFunction = !string.IsNullOrEmpty(value);
            }
        }

        public EntityAttributeRuntimeType RuntimeType
        {
            get
            {
                return _runtimeType;
            }
            set
            {
                _runtimeType = value;
            }
        }

        public ParameterCollection DataFunctionParameters
        {
            get
            {
                return _dataFunctionParameters;
            }
            set
            {
                _dataFunctionParameters = value;
            }
        }

        public DateDiffExpression DateDiff { get; set; }

        public TimeDiffExpression TimeDiff { get; set; }

        public EntityAttributeHistoryType HistoryType { get; set; }

        public PropagationCollection AttributePropagations
        {
            get
            {
                return _propagationCollection;
            }
            set
            {
                _propagationCollection = value;
            }
        }

        public AggregateDefCollection AttributeAggregate
        {
            get
            {
                return _aggregateDefCollection;
            }
            set
            {
                _aggregateDefCollection = value;
            }
        }

        public bool ExcludeFromReportFilter
        {
            get
            {
                return _excludeFromReportFilter;
            }
            set
            {
                _excludeFromReportFilter = value;
            }
        }

        public AttributeDefaultCollection ItemDefaults { get; set; }

        public AttributeGroupCollection AttributeGroups { get; set; }

        public EntityDefAttributeLinked Linked { get; set; }

        public EntityDefAttributeQuery Query { get; set; }
        private string _dataTag;

        public string SourceEntityDef { get; set; }

        /// <summary>
        /// EntityDefAttributeList adds the name of a definition whose value here is false to its
        /// non-core name set when the definition is added.
        /// </summary>
        public bool IsCore { get; set; }

        public bool IsCrossDomain { get; set; }
        public string DataTag
        {
            get
            {
                return _dataTag;
            }
            set
            {
                _dataTag = value;
            }
        }

        /// <summary>
        /// identify if the attribute is dynamic attribute definition
        /// </summary>
        public bool IsDynamicAttributeDefinition { get; set; }

        public EntityDefAttribute()
        {
        }

        /// <summary>
        /// Builds a separate definition from an existing one. DataFunctionParameters,
        /// AttributePropagations, AttributeAggregate, ItemDefaults and AttributeGroups are rebuilt
        /// only when the source holds at least one entry, so an empty source collection leaves the
        /// copy's one null. DefaultValues, CalculatedSetting, DateDiff, TimeDiff, Linked and Query
        /// are rebuilt whenever the source value is non-null. For example, a source whose
        /// ItemDefaults is empty but not null yields a copy with null ItemDefaults until Prepare
        /// runs on it.
        /// </summary>
        public EntityDefAttribute(EntityDefAttribute entityDefAttribute)
        {
            Name = entityDefAttribute.Name;

            DataType = entityDefAttribute.DataType;

            Label = entityDefAttribute.Label;

            Description = entityDefAttribute.Description;

            IsConfigurable = entityDefAttribute.IsConfigurable;
            IsMultiLineInConfig = entityDefAttribute.IsMultiLineInConfig;
            IsUniqueInHierarchy = entityDefAttribute.IsUniqueInHierarchy;
            IsInherited = entityDefAttribute.IsInherited;

            IsSearchable = entityDefAttribute.IsSearchable;
            IsSortable = entityDefAttribute.IsSortable;
            IsTokenizable = entityDefAttribute.IsTokenizable;
            IsRequired = entityDefAttribute.IsRequired;
            IsPersisted = entityDefAttribute.IsPersisted;

            LinkedEntityDefName = entityDefAttribute.LinkedEntityDefName;
            MaxLength = entityDefAttribute.MaxLength;

            ReferenceType = entityDefAttribute.ReferenceType;
            Type = entityDefAttribute.Type;

            LinkedEntityDefMode = entityDefAttribute.LinkedEntityDefMode;

            LookupListName = entityDefAttribute.LookupListName;

            DataSourceName = entityDefAttribute.DataSourceName;

            this.Cardinality = entityDefAttribute.Cardinality;

            Template = entityDefAttribute.Template;

            // Assigned through the setter so that the copy's IsDataFunction is recomputed from the
            // copied string rather than read from the source.
            DataFunction = entityDefAttribute.DataFunction;

            RuntimeType = entityDefAttribute.RuntimeType;

            HistoryType = entityDefAttribute.HistoryType;

            SourceEntityDef = entityDefAttribute.SourceEntityDef;

            ExcludeFromReportFilter = entityDefAttribute.ExcludeFromReportFilter;
            DataTag = entityDefAttribute.DataTag;

            IsCore = entityDefAttribute.IsCore;

            IsDynamicAttributeDefinition = entityDefAttribute.IsDynamicAttributeDefinition;

            IgnoreCurrencyPrecision = entityDefAttribute.IgnoreCurrencyPrecision;

            // The ?.Any() == true test folds null and empty into one case, and both skip the copy.
            if (entityDefAttribute.DataFunctionParameters?.Any() == true)
            {
                DataFunctionParameters = new ParameterCollection(entityDefAttribute.DataFunctionParameters);
            }

            // Unlike the collections below, a source list that is non-null but empty still
            // produces a new empty list here.
            if (entityDefAttribute.DefaultValues != null)
            {
                _defaultValues = new List<DefaultValueBase>();
                // The new list keeps the source order and holds whatever DefaultValueHelper.Copy
                // returns for each entry.
                _defaultValues.AddRange(entityDefAttribute.DefaultValues.Select(dv => DefaultValueHelper.Copy(dv)));
            }

            if (entityDefAttribute.CalculatedSetting != null)
            {
                CalculatedSetting = new CalculatedSetting(entityDefAttribute.CalculatedSetting);
            }
            if (entityDefAttribute.DateDiff != null)
            {
                // DateDiff and TimeDiff are rebuilt around a new PropertyCollection constructed
                // from the source's properties, so the copy does not reuse the source expression
                // object.
                DateDiff = new DateDiffExpression(new PropertyCollection(entityDefAttribute.DateDiff.Properties));
            }
            if (entityDefAttribute.TimeDiff != null)
            {
                TimeDiff = new TimeDiffExpression(new PropertyCollection(entityDefAttribute.TimeDiff.Properties));
            }
            if (entityDefAttribute.AttributePropagations?.Any() == true)
            {
                // These Propertied collections are rebuilt from Properties.Clone(), so the copy
                // gets its own collection object instead of a reference to the source's.
                AttributePropagations = new PropagationCollection(entityDefAttribute.AttributePropagations.Properties.Clone());
            }
            if (entityDefAttribute.AttributeAggregate?.Any() == true)
            {
                AttributeAggregate = new AggregateDefCollection(entityDefAttribute.AttributeAggregate.Properties.Clone());
            }
            if (entityDefAttribute.ItemDefaults?.Any() == true)
            {
                ItemDefaults = new AttributeDefaultCollection(entityDefAttribute.ItemDefaults.Properties.Clone());
            }
            if (entityDefAttribute.AttributeGroups?.Any() == true)
            {
                AttributeGroups = new AttributeGroupCollection(entityDefAttribute.AttributeGroups.Properties.Clone());
            }
            if (entityDefAttribute.Linked != null)
            {
                Linked = new EntityDefAttributeLinked(entityDefAttribute.Linked.Properties.Clone());
            }
            if (entityDefAttribute.Query != null)
            {
                Query = new EntityDefAttributeQuery(entityDefAttribute.Query.Properties.Clone());
            }
        }

        /// <summary>
        /// Appends to the default values and creates the list on the first call. A null argument is
        /// ignored and leaves the field as it was, even when that field is still null. Entries are
        /// appended in the given order with no duplicate check, and the list holds the caller's
        /// objects rather than copies of them.
        /// </summary>
        public void AddDefaultValues(ICollection<DefaultValueBase> values)
        {
            if (values == null)
            {
                return;
            }
            if (_defaultValues == null)
            {
                _defaultValues = new List<DefaultValueBase>();
            }
            _defaultValues.AddRange(values);
        }

        /// <summary>
        /// Merges parameters. When none exist yet, the collection is built from values through the
        /// ParameterCollection constructor. Otherwise each incoming parameter is wrapped in new
        /// Parameter(parameter) before it is added. A null argument is ignored.
        /// </summary>
        public void AddDataFunctionParameters(ParameterCollection values)
        {
            if (values == null)
            {
                return;
            }
            if (_dataFunctionParameters == null)
            {
                _dataFunctionParameters = new ParameterCollection(values);
            }
            else
            {
                foreach (Parameter parameter in values)
                {
                    _dataFunctionParameters.Add(new Parameter(parameter));
                }
            }
        }

        public void AddAttributePropagations(ICollection<Propagation> values)
        {
            if (values == null)
            {
                return;
            }

            if (AttributePropagations == null)
            {
                // The name passed here matches the one Prepare uses, so a collection created by
                // either path carries the same name; when changing one of these strings, change
                // the other to match.
                AttributePropagations = new PropagationCollection("Attribute.Propagations");
            }
            AttributePropagations.AddRange(values);
        }        

        /// <summary>
        /// Follows the same pattern as AddAttributePropagations: null is ignored, and the
        /// collection is created on first use under the same name that Prepare uses.
        /// </summary>
        public void AddAttributeAggregates(ICollection<AggregateDef> values)
        {
            if(values == null)
            {
                return;
            }
            if (AttributeAggregate == null)
            {
                AttributeAggregate = new AggregateDefCollection("Attribute.Aggregate");
            }
            AttributeAggregate.AddRange(values);
        }

        public void AddItemDefaults(ICollection<AttributeDefault> values)
        {
            if (values == null)
            {
                return;
            }
            if (ItemDefaults == null)
            {
                ItemDefaults = new AttributeDefaultCollection("Attribute.ItemDefaults");
            }
            ItemDefaults.AddRange(values);
        }

        public void AddAttributeGroups(ICollection<AttributeGroup> values)
        {
            if (values == null)
            {
                return;
            }
            if (AttributeGroups == null)
            {
                AttributeGroups = new AttributeGroupCollection("Attribute.AttributeGroups");
            }
            AttributeGroups.AddRange(values);
        }

        /// <summary>
        /// Replaces each nested collection that is still null with an empty one, so later code can
        /// enumerate or add without null checks. Collections that already exist keep their
        /// contents, so a second call changes nothing. CalculatedSetting, DateDiff, TimeDiff,
        /// Linked and Query are left alone and may still be null afterwards.
        /// </summary>
        public void Prepare()
        {
            if (DefaultValues == null)
            {
                DefaultValues = new List<DefaultValueBase>();
            }
            if (DataFunctionParameters == null)
            {
                DataFunctionParameters = new ParameterCollection();
            }
            if (AttributePropagations == null)
            {
                AttributePropagations = new PropagationCollection("Attribute.Propagations");
            }
            if (AttributeAggregate == null)
            {
                AttributeAggregate = new AggregateDefCollection("Attribute.Aggregate");
            }
            if (ItemDefaults == null)
            {
                ItemDefaults = new AttributeDefaultCollection("Attribute.ItemDefaults");
            }
            if (AttributeGroups == null)
            {
                AttributeGroups = new AttributeGroupCollection("Attribute.AttributeGroups");
            }
        }

        public override string ToString()
        {
            // For a definition named total this yields "Name: total DataType: " followed by the
            // name of the enum member.
            return $"Name: {Name} DataType: {DataType.ToString()}";
        }
    }
}
