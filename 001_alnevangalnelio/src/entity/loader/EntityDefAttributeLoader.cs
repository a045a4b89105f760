/*
 * Maps one EntityDefAttribute to and from its XML element through the createFromXml and createXml
 * overrides of LoaderBase, whose constructor receives the element names Attribute and Attributes.
 * Reading first takes the scalar settings through the GetInternedString, GetBool, GetEnum and
 * GetLong helpers. It then hands each optional nested section to its own loader or wraps it in a
 * PropertyCollection. Writing covers the same fields and appends a nested element only when its
 * object is non-null or, for collections, non-empty. One static ParameterCollectionLoader serves
 * every instance for the DataFunctionParameters block.
 */
#region Using Statements

using alnevan.galnelio.common;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.entity.data.defaultvalue;
using System.Collections.Generic;
using alnevan.galnelio.entity.data.calculated.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.attributegroup;
#endregion

namespace alnevan.galnelio.entity.loader
{
    public class EntityDefAttributeLoader : LoaderBase<EntityDefAttribute>
    {
        /// <summary>
        /// Static, so every loader instance reuses one ParameterCollectionLoader for both reading
        /// and writing DataFunctionParameters. It is assigned once in the static constructor,
        /// before any instance can reach it.
        /// </summary>
        private static ParameterCollectionLoader _parameterCollectionLoader;

        static EntityDefAttributeLoader()
        {
            _parameterCollectionLoader = new ParameterCollectionLoader();
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityDefAttributeLoader"/> class.
        /// </summary>
        public EntityDefAttributeLoader()
            : base(EntityDefAttributeLoader.Xml.Attribute, EntityDefAttributeLoader.Xml.Attributes)
        {
        }

        #endregion

        /// <summary>
        /// Element names for the attribute XML. Dotted values such as Attribute.DateDiff are
        /// complete child element names passed to Element, not paths, so the dot is part of the
        /// name itself.
        /// </summary>
        public static class Xml
        {
            public const string Attribute = "Attribute";
            public const string Attributes = "Attributes";
            public const string Name = "Name";
            public const string DataType = "DataType";
            public const string Label = "Label";
            public const string Description = "Description";
            public const string IsInherited = "IsInherited";
            public const string IsConfigurable = "IsConfigurable";
            public const string IsUniqueInHierarchy = "IsUniqueInHierarchy";
            public const string IsRequired = "IsRequired";
            public const string LinkedEntityDef = "LinkedEntityDef";
            public const string MaxLength = "MaxLength";
            public const string DefaultValue = "DefaultValue";
            public const string DefaultValueCondition = "DefaultValue.Condition";
            public const string DefaultValues = "DefaultValues";
            public const string Settings = "Settings";
            public const string LinkedEntityDefMode = "LinkedEntityDefMode";
            public const string LookupListName = "LookupListName";
            public const string DataSourceName = "DataSourceName";
            public const string Template = "Template";
            public const string Cardinality = "Cardinality";
            public const string ReferenceType = "ReferenceType";
            public const string Type = "Type";
            public const string DataFunction = "DataFunction";
            public const string RuntimeType = "RuntimeType";
            public const string IsSearchable = "IsSearchable";
            public const string IsSortable = "IsSortable";
            public const string IsTokenizable = "IsTokenizable";
            public const string IsPersisted = "IsPersisted";
            public const string DateDiff = "Attribute.DateDiff";
            public const string TimeDiff = "Attribute.TimeDiff";
            public const string HistoryType = "HistoryType";
            public const string Aggregate = "Attribute.Aggregate";
            public const string Propagations = "Attribute.Propagations";
            public const string ItemDefaults = "Attribute.ItemDefaults";
            public const string AttributeGroups = "Attribute.AttributeGroups";
            public const string Linked = "Attribute.Linked";
            public const string Query = "Attribute.Query";
            public const string ExcludeFromReportFilter = "ExcludeFromReportFilter";
            public const string DataTag = "DataTag";
            public const string IgnoreCurrencyPrecision = "IgnoreCurrencyPrecision";
        }

        #region Methods

        /// <summary>
        /// Fills the given EntityDefAttribute from one Attribute element. Scalar properties are
        /// assigned on every call. A nested property is assigned only when its element is present,
        /// so a missing section leaves that property as the object already held it.
        /// </summary>
        protected override void createFromXml(XElement attributeDefXml, EntityDefAttribute entityDefAttribute)
        {
            entityDefAttribute.Name = attributeDefXml.GetInternedString(Xml.Name);
            // EntityAttributeDataType.String is the fallback handed to EnumHelper.Parse for this
            // field.
            entityDefAttribute.DataType = EnumHelper<EntityAttributeDataType>.Parse(attributeDefXml.GetInternedString(Xml.DataType), EntityAttributeDataType.String);
            entityDefAttribute.Label = attributeDefXml.GetInternedString(Xml.Label);
            entityDefAttribute.Description = attributeDefXml.GetInternedString(Xml.Description);
            entityDefAttribute.IsInherited = attributeDefXml.GetBool(Xml.IsInherited);
            entityDefAttribute.IsConfigurable = attributeDefXml.GetBool(Xml.IsConfigurable);
            entityDefAttribute.IsSearchable = attributeDefXml.GetEnum(Xml.IsSearchable, BooleanType.Default);
            entityDefAttribute.IsSortable = attributeDefXml.GetEnum(Xml.IsSortable, BooleanType.Default);
            entityDefAttribute.IsTokenizable = attributeDefXml.GetEnum(Xml.IsTokenizable, BooleanType.Default);
            // IsPersisted is the only BooleanType flag paired with True rather than Default, and
            // createXml pairs it with True as well, so both directions agree.
            entityDefAttribute.IsPersisted = attributeDefXml.GetEnum(Xml.IsPersisted, BooleanType.True);
            entityDefAttribute.IsUniqueInHierarchy = attributeDefXml.GetBool(Xml.IsUniqueInHierarchy);
            entityDefAttribute.IsRequired = attributeDefXml.GetBool(Xml.IsRequired);
            entityDefAttribute.LinkedEntityDefName = attributeDefXml.GetInternedString(Xml.LinkedEntityDef);
            // MaxLength is read as a long; createXml pairs it with 0.
            entityDefAttribute.MaxLength = attributeDefXml.GetLong(Xml.MaxLength);            
            entityDefAttribute.ReferenceType = attributeDefXml.GetEnum(Xml.ReferenceType, EntityReferenceType.OneToOne);
            entityDefAttribute.Type = attributeDefXml.GetEnum(Xml.Type, EntityAttributeType.Default);
            entityDefAttribute.DataFunction = attributeDefXml.GetInternedString(Xml.DataFunction);
            entityDefAttribute.RuntimeType = attributeDefXml.GetEnum(Xml.RuntimeType, EntityAttributeRuntimeType.Default);
            entityDefAttribute.HistoryType = attributeDefXml.GetEnum(Xml.HistoryType, EntityAttributeHistoryType.Default);
            entityDefAttribute.ExcludeFromReportFilter = attributeDefXml.GetBool(Xml.ExcludeFromReportFilter);
            entityDefAttribute.DataTag = attributeDefXml.GetInternedString(Xml.DataTag);
            entityDefAttribute.IgnoreCurrencyPrecision = attributeDefXml.GetEnum(Xml.IgnoreCurrencyPrecision, BooleanType.Default);

            // Called on every read, whether or not a DataFunctionParameters container exists.
            // createXml writes that container only when at least one parameter is present.
            entityDefAttribute.DataFunctionParameters = _parameterCollectionLoader.CreateFromParentXml(attributeDefXml, "DataFunctionParameters");

            //Settings
            XElement settings = attributeDefXml.Element(Xml.Settings);
            // Only a CalculatedSetting child of Settings is read, and any other children of
            // Settings are ignored. createXml wraps the setting in Settings for this reason.
            if (settings != null)
            {
                XElement calculatedSetting = settings.Element(CalculatedSettingLoader.Xml.CalculatedSetting);
                if (calculatedSetting != null)
                {
                    var loader = new CalculatedSettingLoader(null);
                    entityDefAttribute.CalculatedSetting = loader.CreateFromXml(calculatedSetting);
                }
            }

            //DefaultValue and DefaultValues
            XElement defaultValue = attributeDefXml.Element(Xml.DefaultValue);
            // A lone DefaultValue element and a DefaultValues container can both appear. The
            // single value is added first and the container's children follow it. Example: one
            // DefaultValue plus a DefaultValues holding two children gives a list of three. With
            // neither element present, DefaultValues keeps whatever it held before.
            if (defaultValue != null)
            {
                var loader = new DefaultValueLoader();
                // The list is created only on first need, so DefaultValues is not replaced when it
                // already exists. Values are appended to it.
                if (entityDefAttribute.DefaultValues == null) entityDefAttribute.DefaultValues = new List<DefaultValueBase>();
                entityDefAttribute.DefaultValues.Add(loader.CreateFromXml(defaultValue));
            }

            var defaultValuesXml = attributeDefXml.Element("DefaultValues");
            if (defaultValuesXml != null)
            {
                if (entityDefAttribute.DefaultValues == null) entityDefAttribute.DefaultValues = new List<DefaultValueBase>();
                var loader = new DefaultValueLoader();
                foreach (var child in defaultValuesXml.Elements("DefaultValue"))
                    entityDefAttribute.DefaultValues.Add(loader.CreateFromXml(child));
            }

            entityDefAttribute.LinkedEntityDefMode = attributeDefXml.GetInternedString(Xml.LinkedEntityDefMode);
            // The null-coalescing turns a missing LookupListName, DataSourceName or Template into
            // an empty string, so these three are non-null after loading. Label, Description and
            // DataFunction can still be null.
            entityDefAttribute.LookupListName = attributeDefXml.GetInternedString(Xml.LookupListName) ?? string.Empty;
            entityDefAttribute.DataSourceName = attributeDefXml.GetInternedString(Xml.DataSourceName) ?? string.Empty;
            entityDefAttribute.Template = attributeDefXml.GetInternedString(Xml.Template) ?? string.Empty;
            // Cardinality is read with GetString instead of the interned variant and parsed with
            // OneToOne as the fallback, the same value createXml pairs it with.
            entityDefAttribute.Cardinality = EnumHelper<Cardinality>.Parse(attributeDefXml.GetString(Xml.Cardinality), Cardinality.OneToOne);

            XElement xmlDateDiff = attributeDefXml.Element(Xml.DateDiff);
            if (xmlDateDiff != null)
            {
                // The DateDiff name given to this PropertyCollection and the Attribute name that
                // createXml passes to Properties.CreateXml together spell the element name
                // Attribute.DateDiff. TimeDiff, Linked and Query follow the same pairing.
                PropertyCollection dateDiffProps = new PropertyCollection(xmlDateDiff, "DateDiff");
                entityDefAttribute.DateDiff = new DateDiffExpression(dateDiffProps);
            }

            XElement xmlTimeDiff = attributeDefXml.Element(Xml.TimeDiff);
            if (xmlTimeDiff != null)
            {
                PropertyCollection timeDiffProps = new PropertyCollection(xmlTimeDiff, "TimeDiff");
                entityDefAttribute.TimeDiff = new TimeDiffExpression(timeDiffProps);
            }

            XElement xmlAttrPropagations = attributeDefXml.Element(Xml.Propagations);
            if (xmlAttrPropagations != null)
            {
                // Propagations, Aggregate, ItemDefaults and AttributeGroups each build an unnamed
                // PropertyCollection. createXml writes each of them back with a CreateXml call
                // that takes no name either.
                PropertyCollection dateDiffProps = new PropertyCollection(xmlAttrPropagations);
                entityDefAttribute.AttributePropagations = new PropagationCollection(dateDiffProps);
            }

            XElement xmlAttrAggregate = attributeDefXml.Element(Xml.Aggregate);
            if (xmlAttrAggregate != null)
            {
                PropertyCollection aggregateProps = new PropertyCollection(xmlAttrAggregate);
                entityDefAttribute.AttributeAggregate = new AggregateDefCollection(aggregateProps);
            }

            XElement xmlItemDefaults = attributeDefXml.Element(Xml.ItemDefaults);
            if (xmlItemDefaults != null)
            {
                PropertyCollection itemDefaultProps = new PropertyCollection(xmlItemDefaults);
                entityDefAttribute.ItemDefaults = new AttributeDefaultCollection(itemDefaultProps);
            }

            XElement xmlAttrGroups = attributeDefXml.Element(Xml.AttributeGroups);
            if (xmlAttrGroups != null)
            {
                PropertyCollection attrGroupProps = new PropertyCollection(xmlAttrGroups);
                entityDefAttribute.AttributeGroups = new AttributeGroupCollection(attrGroupProps);
            }

            XElement xmlAttrLinked = attributeDefXml.Element(Xml.Linked);
            if (xmlAttrLinked != null)
            {
                PropertyCollection linkedProps = new PropertyCollection(xmlAttrLinked, "Linked");
                entityDefAttribute.Linked = new EntityDefAttributeLinked(linkedProps);
            }

            XElement xmlAttrQuery = attributeDefXml.Element(Xml.Query);
            if (xmlAttrQuery != null)
            {
                PropertyCollection queryProps = new PropertyCollection(xmlAttrQuery, "Query");
                entityDefAttribute.Query = new EntityDefAttributeQuery(queryProps);
            }
        }

        /// <summary>
        /// Writes the scalar values onto the element first. It then appends child elements in a
        /// fixed order: DataFunctionParameters, Settings, default values, DateDiff, TimeDiff,
        /// propagations, aggregate, item defaults, attribute groups, Linked and Query.
        /// </summary>
        protected override void createXml(EntityDefAttribute attributeDef, XElement entityDefAttributeXml)
        {
            entityDefAttributeXml.SetValue(Xml.Name, attributeDef.Name);
            entityDefAttributeXml.SetValue(Xml.Label, attributeDef.Label);
            entityDefAttributeXml.SetValue(Xml.Description, attributeDef.Description);
            entityDefAttributeXml.SetValue(Xml.Template, attributeDef.Template);
            entityDefAttributeXml.SetValue(Xml.DataType, attributeDef.DataType, EntityAttributeDataType.Default);
            entityDefAttributeXml.SetValue(Xml.LinkedEntityDef, attributeDef.LinkedEntityDefName);
            entityDefAttributeXml.SetValue(Xml.IsInherited, attributeDef.IsInherited, false);
            entityDefAttributeXml.SetValue(Xml.IsConfigurable, attributeDef.IsConfigurable, false);
            entityDefAttributeXml.SetValue(Xml.IsSearchable, attributeDef.IsSearchable, BooleanType.Default);
            entityDefAttributeXml.SetValue(Xml.IsSortable, attributeDef.IsSortable, BooleanType.Default);
            entityDefAttributeXml.SetValue(Xml.IsTokenizable, attributeDef.IsTokenizable, BooleanType.Default);
            entityDefAttributeXml.SetValue(Xml.IsPersisted, attributeDef.IsPersisted, BooleanType.True);
            entityDefAttributeXml.SetValue(Xml.IsRequired, attributeDef.IsRequired, false);
            entityDefAttributeXml.SetValue(Xml.ExcludeFromReportFilter, attributeDef.ExcludeFromReportFilter, false);            
            entityDefAttributeXml.SetValue(Xml.MaxLength, attributeDef.MaxLength, 0);
            entityDefAttributeXml.SetValue(Xml.ReferenceType, attributeDef.ReferenceType, EntityReferenceType.Default);
            entityDefAttributeXml.SetValue(Xml.Type, attributeDef.Type, EntityAttributeType.Default);
            entityDefAttributeXml.SetValue(Xml.LinkedEntityDefMode, attributeDef.LinkedEntityDefMode);
            entityDefAttributeXml.SetValue(Xml.DataSourceName, attributeDef.DataSourceName);
            entityDefAttributeXml.SetValue(Xml.LookupListName, attributeDef.LookupListName);
            entityDefAttributeXml.SetValue(Xml.Cardinality, attributeDef.Cardinality, Cardinality.OneToOne);  
            entityDefAttributeXml.SetValue(Xml.IsUniqueInHierarchy, attributeDef.IsUniqueInHierarchy, false);
            entityDefAttributeXml.SetValue(Xml.DataFunction, attributeDef.DataFunction);
            entityDefAttributeXml.SetValue(Xml.RuntimeType, attributeDef.RuntimeType, EntityAttributeRuntimeType.Default);
            entityDefAttributeXml.SetValue(Xml.HistoryType, attributeDef.HistoryType, EntityAttributeHistoryType.Default);       
            entityDefAttributeXml.SetValue(Xml.DataTag, attributeDef.DataTag, null);
            entityDefAttributeXml.SetValue(Xml.IgnoreCurrencyPrecision, attributeDef.IgnoreCurrencyPrecision);

            // The pattern ?.Any() == true is false for both a null and an empty collection, so
            // neither case produces a DataFunctionParameters element.
            if (attributeDef.DataFunctionParameters?.Any() == true)
            {
                _parameterCollectionLoader.CreateInParentXml(entityDefAttributeXml, "DataFunctionParameters", attributeDef.DataFunctionParameters);
            }

            //Settings
            if (attributeDef.CalculatedSetting != null)
            {
                var loader = new CalculatedSettingLoader(null);
                // The setting is wrapped in a Settings element because createFromXml looks for
                // CalculatedSetting only inside Settings.
                XElement settings = new XElement(Xml.Settings);
                settings.Add(loader.CreateXml(attributeDef.CalculatedSetting));
                entityDefAttributeXml.Add(settings);
            }

            //DefaultValue or DefaultValues
            if (attributeDef.DefaultValues?.Any() == true)
            {
                var loader = new DefaultValueLoader();
                // Exactly one value is written as a bare DefaultValue element; two or more go
                // inside a DefaultValues container. createFromXml accepts both shapes, so the
                // values survive a round trip. Example: three values produce one DefaultValues
                // element with three DefaultValue children.
                if (attributeDef.DefaultValues.Count == 1)
                {
                    entityDefAttributeXml.Add(loader.CreateXml(attributeDef.DefaultValues.First()));
                }
                else
                {
                    var defaultValuesXml = new XElement(Xml.DefaultValues);
                    foreach (var defaultValue in attributeDef.DefaultValues)
                        defaultValuesXml.Add(loader.CreateXml(defaultValue));
                    entityDefAttributeXml.Add(defaultValuesXml);
                }
            }

            if (attributeDef.DateDiff != null)
            {
                // Properties.CreateXml receives the Attribute name here, matching the reader's
                // lookup of the Attribute.DateDiff element. TimeDiff below does the same.
                XElement xmlDateDiff = attributeDef.DateDiff.Properties.CreateXml(EntityDefAttributeLoader.Xml.Attribute);
                entityDefAttributeXml.Add(xmlDateDiff);
            }

            if (attributeDef.TimeDiff != null)
            {
                XElement xmlTimeDiff = attributeDef.TimeDiff.Properties.CreateXml(EntityDefAttributeLoader.Xml.Attribute);
                entityDefAttributeXml.Add(xmlTimeDiff);
            }

            // Empty collections are skipped, so an attribute holding an empty propagation
            // collection reads back with AttributePropagations unassigned rather than empty. The
            // same holds for the aggregate, item default and attribute group collections below.
            if (attributeDef.AttributePropagations?.Any() == true)
            {
                XElement xmlAttrPropagations = attributeDef.AttributePropagations.Properties.CreateXml();
                entityDefAttributeXml.Add(xmlAttrPropagations);
            }

            if (attributeDef.AttributeAggregate?.Any() == true)
            {
                XElement xmlAttrAggregate = attributeDef.AttributeAggregate.Properties.CreateXml();
                entityDefAttributeXml.Add(xmlAttrAggregate);
            }

            if (attributeDef.ItemDefaults?.Any() == true)
            {
                XElement xmlItemDefaults = attributeDef.ItemDefaults.Properties.CreateXml();
                entityDefAttributeXml.Add(xmlItemDefaults);
            }

            if (attributeDef.AttributeGroups?.Any() == true)
            {
                XElement xmlAttrGroups = attributeDef.AttributeGroups.Properties.CreateXml();
                entityDefAttributeXml.Add(xmlAttrGroups);
            }

            // Linked and Query are written whenever the object exists, with no emptiness test,
            // unlike the collections above.
            if (attributeDef.Linked != null)
            {
                XElement xmlAttrLinked = attributeDef.Linked.Properties.CreateXml(Xml.Attribute);
                entityDefAttributeXml.Add(xmlAttrLinked);
            }

            if (attributeDef.Query != null)
            {
                XElement xmlAttrQuery = attributeDef.Query.Properties.CreateXml(Xml.Attribute);
                entityDefAttributeXml.Add(xmlAttrQuery);
            }
        }
        #endregion
    }
}
