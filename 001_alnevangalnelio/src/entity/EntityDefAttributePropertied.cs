/*
 * Wraps one entity attribute definition as a bag of named properties, with a fluent getter and
 * setter for each property, plus two static helpers that rename the attribute's default-values XML
 * element in each direction. Scalar values live only in the inherited Properties bag. Nested lists
 * and objects are also cached in typed wrapper fields, each tied to a child set stored under its
 * own key. Setters write to the bag or the wrapper and return the instance for chaining.
 * onPropertiesSet rebuilds every cached wrapper from the bag, IBuild.Prepare makes sure all seven
 * collections exist, and Transform turns the stored definition back into an EntityDefAttribute
 * through the loader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using alnevan.generators;
using alnevan.galnelio.@property;
using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.data.calculated;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.parameter;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.entity.aggregate;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.attributegroup;

namespace alnevan.galnelio.entity
{
	// Each attribute lists a property key and its value type. The key strings match the strings
	// passed to Properties in the members below, so renaming a key means changing it in both
	// places to keep them equal.
	[IntProperty("NameId")]
	[StringProperty("Name")]
	[Property<EntityAttributeDataType>("DataType")]
	[StringProperty("Label")]
	[StringProperty("Description")]
	[BoolProperty("IsConfigurable")]
	[BoolProperty("IsMultiLineInConfig")]
	[BoolProperty("IsUniqueInHierarchy")]
	[BoolProperty("IsInherited")]
	[BoolProperty("IsRequired")]
	[Property<BooleanType>("IsSearchable")]
	[Property<BooleanType>("IsSortable")]
	[Property<BooleanType>("IsTokenizable")]
	[Property<BooleanType>("IsPersisted")]
	[Property<BooleanType>("IgnoreCurrencyPrecision")]
	[StringProperty("LinkedEntityDefName")]
	[LongProperty("MaxLength")]
	[Property<PropertiedCollection<DefaultValueBasePropertied>>("DefaultValues")]
	[Property<EntityReferenceType>("ReferenceType")]
	[Property<EntityAttributeType>("Type")]
	[Property<PropertiedCollection<CalculatedSettingPropertied>>("CalculatedSetting")]
	[StringProperty("LinkedEntityDefMode")]
	[StringProperty("LookupListName")]
	[StringProperty("DataSourceName")]
	[StringProperty("Template")]
	[Property<Cardinality>("Cardinality")]
	[BoolProperty("IsDataFunction")]
	[Property<EntityAttributeRuntimeType>("RuntimeType")]
	[Property<PropertiedCollection<ParameterPropertied>>("DataFunctionParameters")]
	[Property<DateDiffExpression>("DateDiff")]
	[Property<TimeDiffExpression>("TimeDiff")]
	[Property<EntityAttributeHistoryType>("HistoryType")]
	[Property<PropagationCollection>("AttributePropagations")]
	[Property<AggregateDefCollection>("AttributeAggregate")]
	[BoolProperty("ExcludeFromReportFilter")]
	[StringProperty("DataTag")]
	[Property<AttributeDefaultCollection>("ItemDefaults")]
	[Property<AttributeGroupCollection>("AttributeGroups")]
	[Property<EntityDefAttributeLinked>("Linked")]
	[Property<EntityDefAttributeQuery>("Query")]
	[StringProperty("SourceEntityDef")]
	[BoolProperty("IsCore")]
	[BoolProperty("IsCrossDomain")]
	[BoolProperty("IsDynamicAttributeDefinition")]
	[Property<SupplementAction>("SupplementAction")]
	[Property<UpdateMode>("Mode")]
	[Bindable(true)]
	public class EntityDefAttributePropertied : Propertied, IBuild
	{
		// Cached wrapper over the child set stored under "DefaultValues". It stays null until an
		// item is added, Prepare runs, or onPropertiesSet finds that key; while it is null, the
		// getter substitutes an empty ordered list.
		private PropertiedCollection<DefaultValueBasePropertied> _defaultValues;
		// Same lazy, null-until-needed rule as _defaultValues, keyed "CalculatedSetting"; the next
		// field uses "DataFunctionParameters".
		private PropertiedCollection<CalculatedSettingPropertied> _calculatedSetting;
		private PropertiedCollection<ParameterPropertied> _dataFunctionParameters;
		// These two expression wrappers are single nested objects, not collections, and their
		// getters return the field as is, null included.
		private DateDiffExpression _dateDiff;
		private TimeDiffExpression _timeDiff;
		// This field and the next three use dedicated collection types instead of
		// PropertiedCollection, but they follow the same lazy rule: each is built on a child set
		// under its own key.
		private PropagationCollection _attributePropagations;
		private AggregateDefCollection _attributeAggregate;
		private AttributeDefaultCollection _itemDefaults;
		private AttributeGroupCollection _attributeGroups;
		// Like _dateDiff and _timeDiff, these are not created by Prepare, so Linked() and Query()
		// may return null even after a build.
		private EntityDefAttributeLinked _linked;
		private EntityDefAttributeQuery _query;
		// Renames the first child element named DefaultValues to Attribute.DefaultValues, in
		// place, and returns the same element. For example, <X><DefaultValues/></X> becomes
		// <X><Attribute.DefaultValues/></X>. XPathSelectElement yields only the first match, so
		// any further DefaultValues children keep their name.
		public static XElement ApplyLoaderTransformation(XElement entityDefAttributeXml)
		{
			// Rename element DefaultValues to Attribute.DefaultValues
			var defaultValues = entityDefAttributeXml.XPathSelectElement("DefaultValues");
			// Without such a child, the element comes back unchanged.
			if (defaultValues != null)
			{
				// Assigning Name mutates the caller's tree; the element is not copied first.
				defaultValues.Name = "Attribute.DefaultValues";
			}

			// Returning the input lets a call be nested inside another expression, as Transform
			// does with the reverse helper.
			return entityDefAttributeXml;
		}
		// Inverse of ApplyLoaderTransformation: renames the first child Attribute.DefaultValues
		// back to DefaultValues, in place. Applying one helper and then the other to an element
		// with a single such child restores the original name.
		public static XElement RevertLoaderTransformation(XElement entityDefAttributeXml)
		{
			// Rename element Attribute.DefaultValues to DefaultValues
			var defaultValues = entityDefAttributeXml.XPathSelectElement("Attribute.DefaultValues");
			// Dots are legal in both XML names and XPath name tests, so this path matches the
			// renamed element literally.
			if (defaultValues != null)
			{
				defaultValues.Name = "DefaultValues";
			}

			// The same instance that was passed in is returned, now carrying the original element
			// name.
			return entityDefAttributeXml;
		}
	 
		// Builds an EntityDefAttribute from this instance's Definition string in three steps:
		// parse the string, rename the Attribute.DefaultValues child back to DefaultValues, and
		// hand the result to a new EntityDefAttributeLoader. Malformed XML makes XElement.Parse
		// throw before the loader is reached.
		public EntityDefAttribute Transform()
		{
			// Reverting before loading means the loader receives the element name DefaultValues,
			// not the renamed form.
			var entityAttributeXml = EntityDefAttributePropertied.RevertLoaderTransformation(XElement.Parse(Definition));

			// A fresh loader is created on every call, so no loader state carries over between
			// Transform calls.
			return new EntityDefAttributeLoader().CreateFromXml(entityAttributeXml);
		}

		// Starts an empty instance, passing the class name as a string to the base constructor.
		public EntityDefAttributePropertied() : base("EntityDefAttributePropertied")
		{
		}
		// Wraps an existing property collection. The typed wrapper fields are filled only by
		// onPropertiesSet, which this constructor body does not call itself.
		public EntityDefAttributePropertied(PropertyCollection properties) : base(properties)
		{
		}

		// Bindable(true) marks the getters for data binding; none of the setters carry it.
		[Bindable(true)]
		public int NameId()
		{
			// Returns 0 when NameId is absent, so an unset id reads the same as an id explicitly
			// set to 0.
			return Properties.IntOrDefault("NameId", 0).Value;
		}
		
		// Writes the id and returns this, so setters can be chained, for example new
		// EntityDefAttributePropertied().NameId(7).Name("Code").
		public EntityDefAttributePropertied NameId(int nameId)
		{
			Properties.Int("NameId", nameId);
			return this;
		}

		[Bindable(true)]
		public string Name()
		{
			// Unlike the int and bool getters, string getters pass no default, so an unset key
			// yields whatever Properties.String returns for a missing entry.
			return Properties.String("Name");
		}
		
		public EntityDefAttributePropertied Name(string name)
		{
			Properties.String("Name", name);
			return this;
		}

		[Bindable(true)]
		public EntityAttributeDataType DataType()
		{
			// An unset DataType reads as AutoNumber, not as a neutral default member.
			return Properties.EnumOrDefault<EntityAttributeDataType>("DataType", EntityAttributeDataType.AutoNumber);
		}
		
		public EntityDefAttributePropertied DataType(EntityAttributeDataType dataType)
		{
			Properties.Enum<EntityAttributeDataType>("DataType", dataType);
			return this;
		}

		[Bindable(true)]
		public string Label()
		{
			return Properties.String("Label");
		}
		
		public EntityDefAttributePropertied Label(string label)
		{
			Properties.String("Label", label);
			return this;
		}

		[Bindable(true)]
		public string Description()
		{
			return Properties.String("Description");
		}
		
		public EntityDefAttributePropertied Description(string description)
		{
			Properties.String("Description", description);
			return this;
		}

		[Bindable(true)]
		public bool IsConfigurable()
		{
			// Bool getters fall back to false when the key is absent, so unset and explicitly
			// false cannot be told apart here.
			return Properties.BoolOrDefault("IsConfigurable", false).Value;
		}
		
		public EntityDefAttributePropertied IsConfigurable(bool isConfigurable)
		{
			Properties.Bool("IsConfigurable", isConfigurable);
			return this;
		}

		[Bindable(true)]
		public bool IsMultiLineInConfig()
		{
			return Properties.BoolOrDefault("IsMultiLineInConfig", false).Value;
		}
		
		public EntityDefAttributePropertied IsMultiLineInConfig(bool isMultiLineInConfig)
		{
			Properties.Bool("IsMultiLineInConfig", isMultiLineInConfig);
			return this;
		}

		[Bindable(true)]
		public bool IsUniqueInHierarchy()
		{
			return Properties.BoolOrDefault("IsUniqueInHierarchy", false).Value;
		}
		
		public EntityDefAttributePropertied IsUniqueInHierarchy(bool isUniqueInHierarchy)
		{
			Properties.Bool("IsUniqueInHierarchy", isUniqueInHierarchy);
			return this;
		}

		[Bindable(true)]
		public bool IsInherited()
		{
			return Properties.BoolOrDefault("IsInherited", false).Value;
		}
		
		public EntityDefAttributePropertied IsInherited(bool isInherited)
		{
			Properties.Bool("IsInherited", isInherited);
			return this;
		}

		[Bindable(true)]
		public bool IsRequired()
		{
			return Properties.BoolOrDefault("IsRequired", false).Value;
		}
		
		public EntityDefAttributePropertied IsRequired(bool isRequired)
		{
			Properties.Bool("IsRequired", isRequired);
			return this;
		}

		[Bindable(true)]
		public BooleanType IsSearchable()
		{
			// Tri-state flags use BooleanType and read as BooleanType.Default when unset, instead
			// of collapsing to a plain false.
			return Properties.EnumOrDefault<BooleanType>("IsSearchable", BooleanType.Default);
		}
		
		public EntityDefAttributePropertied IsSearchable(BooleanType isSearchable)
		{
			Properties.Enum<BooleanType>("IsSearchable", isSearchable);
			return this;
		}

		[Bindable(true)]
		public BooleanType IsSortable()
		{
			return Properties.EnumOrDefault<BooleanType>("IsSortable", BooleanType.Default);
		}
		
		public EntityDefAttributePropertied IsSortable(BooleanType isSortable)
		{
			Properties.Enum<BooleanType>("IsSortable", isSortable);
			return this;
		}

		[Bindable(true)]
		public BooleanType IsTokenizable()
		{
			return Properties.EnumOrDefault<BooleanType>("IsTokenizable", BooleanType.Default);
		}
		
		public EntityDefAttributePropertied IsTokenizable(BooleanType isTokenizable)
		{
			Properties.Enum<BooleanType>("IsTokenizable", isTokenizable);
			return this;
		}

		[Bindable(true)]
		public BooleanType IsPersisted()
		{
			return Properties.EnumOrDefault<BooleanType>("IsPersisted", BooleanType.Default);
		}
		
		public EntityDefAttributePropertied IsPersisted(BooleanType isPersisted)
		{
			Properties.Enum<BooleanType>("IsPersisted", isPersisted);
			return this;
		}

		[Bindable(true)]
		public BooleanType IgnoreCurrencyPrecision()
		{
			// Same BooleanType fallback as the other tri-state flags.
			return Properties.EnumOrDefault<BooleanType>("IgnoreCurrencyPrecision", BooleanType.Default);
		}
		
		public EntityDefAttributePropertied IgnoreCurrencyPrecision(BooleanType ignoreCurrencyPrecision)
		{
			Properties.Enum<BooleanType>("IgnoreCurrencyPrecision", ignoreCurrencyPrecision);
			return this;
		}

		[Bindable(true)]
		public string LinkedEntityDefName()
		{
			// Plain string, with no check that a matching entity definition exists.
			return Properties.String("LinkedEntityDefName");
		}
		
		public EntityDefAttributePropertied LinkedEntityDefName(string linkedEntityDefName)
		{
			Properties.String("LinkedEntityDefName", linkedEntityDefName);
			return this;
		}

		[Bindable(true)]
		public long MaxLength()
		{
			// Reads 0 when MaxLength is unset.
			return Properties.LongOrDefault("MaxLength", 0L).Value;
		}
		
		public EntityDefAttributePropertied MaxLength(long maxLength)
		{
			Properties.Long("MaxLength", maxLength);
			return this;
		}

		[Bindable(true)]
		public IOrdered<DefaultValueBasePropertied> DefaultValues()
		{
			// Never returns null: while no collection exists, the shared Empty ordered list stands
			// in.
			return _defaultValues ?? OrderedHelper<DefaultValueBasePropertied>.Empty;
		}
		
		// Appends to any existing items instead of replacing them: DefaultValues([a, b]) followed
		// by DefaultValues([c]) leaves a, b, c. Null or empty input changes nothing and, if the
		// field is still null, adds no DefaultValues set to the bag.
		public EntityDefAttributePropertied DefaultValues(IEnumerable<DefaultValueBasePropertied> defaultValues)
		{
			if (defaultValues != null && defaultValues.Any())
			{
				if (_defaultValues == null)
				{
					// The collection is built on a child set created under the same key that
					// onPropertiesSet later reads back.
					_defaultValues = new PropertiedCollection<DefaultValueBasePropertied>(Properties.New("DefaultValues"));
				}
				_defaultValues.AddRange(defaultValues);
			}
			return this;
		}
		
		// Unlike the bulk setter, this creates the collection for even a single item.
		public EntityDefAttributePropertied AddDefaultValue(DefaultValueBasePropertied defaultValue)
		{
			if (_defaultValues == null)
			{
				_defaultValues = new PropertiedCollection<DefaultValueBasePropertied>(Properties.New("DefaultValues"));
			}
			_defaultValues.Add(defaultValue);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveDefaultValue(DefaultValueBasePropertied defaultValue)
		{
			// Does nothing when no collection has been created yet.
			_defaultValues?.Remove(defaultValue);
			return this;
		}

		[Bindable(true)]
		public EntityReferenceType ReferenceType()
		{
			// An unset ReferenceType reads as EntityReferenceType.Default.
			return Properties.EnumOrDefault<EntityReferenceType>("ReferenceType", EntityReferenceType.Default);
		}
		
		public EntityDefAttributePropertied ReferenceType(EntityReferenceType referenceType)
		{
			Properties.Enum<EntityReferenceType>("ReferenceType", referenceType);
			return this;
		}

		[Bindable(true)]
		public EntityAttributeType Type()
		{
			return Properties.EnumOrDefault<EntityAttributeType>("Type", EntityAttributeType.Default);
		}
		
		public EntityDefAttributePropertied Type(EntityAttributeType type)
		{
			Properties.Enum<EntityAttributeType>("Type", type);
			return this;
		}

		[Bindable(true)]
		public IOrdered<CalculatedSettingPropertied> CalculatedSetting()
		{
			return _calculatedSetting ?? OrderedHelper<CalculatedSettingPropertied>.Empty;
		}
		
		// Appends in the same way as DefaultValues; null or empty input leaves the field and the
		// bag untouched.
		public EntityDefAttributePropertied CalculatedSetting(IEnumerable<CalculatedSettingPropertied> calculatedSetting)
		{
			if (calculatedSetting != null && calculatedSetting.Any())
			{
				if (_calculatedSetting == null)
				{
					_calculatedSetting = new PropertiedCollection<CalculatedSettingPropertied>(Properties.New("CalculatedSetting"));
				}
				_calculatedSetting.AddRange(calculatedSetting);
			}
			return this;
		}
		
		public EntityDefAttributePropertied AddCalculatedSetting(CalculatedSettingPropertied calculatedSetting)
		{
			if (_calculatedSetting == null)
			{
				_calculatedSetting = new PropertiedCollection<CalculatedSettingPropertied>(Properties.New("CalculatedSetting"));
			}
			_calculatedSetting.Add(calculatedSetting);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveCalculatedSetting(CalculatedSettingPropertied calculatedSetting)
		{
			// A no-op while the collection is still null.
			_calculatedSetting?.Remove(calculatedSetting);
			return this;
		}

		[Bindable(true)]
		public string LinkedEntityDefMode()
		{
			return Properties.String("LinkedEntityDefMode");
		}
		
		public EntityDefAttributePropertied LinkedEntityDefMode(string linkedEntityDefMode)
		{
			Properties.String("LinkedEntityDefMode", linkedEntityDefMode);
			return this;
		}

		[Bindable(true)]
		public string LookupListName()
		{
			return Properties.String("LookupListName");
		}
		
		public EntityDefAttributePropertied LookupListName(string lookupListName)
		{
			Properties.String("LookupListName", lookupListName);
			return this;
		}

		[Bindable(true)]
		public string DataSourceName()
		{
			return Properties.String("DataSourceName");
		}
		
		public EntityDefAttributePropertied DataSourceName(string dataSourceName)
		{
			Properties.String("DataSourceName", dataSourceName);
			return this;
		}

		[Bindable(true)]
		public string Template()
		{
			return Properties.String("Template");
		}
		
		public EntityDefAttributePropertied Template(string template)
		{
			Properties.String("Template", template);
			return this;
		}

		[Bindable(true)]
		public Cardinality Cardinality()
		{
			// The enum is fully qualified because, inside this class, the bare name Cardinality
			// refers to the method pair, not the enum type. Unset reads as OneToOne.
			return Properties.EnumOrDefault<Cardinality>("Cardinality", alnevan.galnelio.entity.Cardinality.OneToOne);
		}
		
		public EntityDefAttributePropertied Cardinality(Cardinality cardinality)
		{
			Properties.Enum<Cardinality>("Cardinality", cardinality);
			return this;
		}

		[Bindable(true)]
		public bool IsDataFunction()
		{
			// Reads false when unset, like the other bool flags.
			return Properties.BoolOrDefault("IsDataFunction", false).Value;
		}
		
		public EntityDefAttributePropertied IsDataFunction(bool isDataFunction)
		{
			Properties.Bool("IsDataFunction", isDataFunction);
			return this;
		}

		[Bindable(true)]
		public EntityAttributeRuntimeType RuntimeType()
		{
			// An unset RuntimeType reads as EntityAttributeRuntimeType.Default.
			return Properties.EnumOrDefault<EntityAttributeRuntimeType>("RuntimeType", EntityAttributeRuntimeType.Default);
		}
		
		public EntityDefAttributePropertied RuntimeType(EntityAttributeRuntimeType runtimeType)
		{
			Properties.Enum<EntityAttributeRuntimeType>("RuntimeType", runtimeType);
			return this;
		}

		[Bindable(true)]
		public IOrdered<ParameterPropertied> DataFunctionParameters()
		{
			return _dataFunctionParameters ?? OrderedHelper<ParameterPropertied>.Empty;
		}
		
		// Same append-only behaviour as the other bulk collection setters.
		public EntityDefAttributePropertied DataFunctionParameters(IEnumerable<ParameterPropertied> dataFunctionParameters)
		{
			if (dataFunctionParameters != null && dataFunctionParameters.Any())
			{
				if (_dataFunctionParameters == null)
				{
					_dataFunctionParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("DataFunctionParameters"));
				}
				_dataFunctionParameters.AddRange(dataFunctionParameters);
			}
			return this;
		}
		
		public EntityDefAttributePropertied AddDataFunctionParameter(ParameterPropertied dataFunctionParameter)
		{
			if (_dataFunctionParameters == null)
			{
				_dataFunctionParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("DataFunctionParameters"));
			}
			_dataFunctionParameters.Add(dataFunctionParameter);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveDataFunctionParameter(ParameterPropertied dataFunctionParameter)
		{
			_dataFunctionParameters?.Remove(dataFunctionParameter);
			return this;
		}

		[Bindable(true)]
		public DateDiffExpression DateDiff()
		{
			// Returns the cached wrapper. It is null until set, or until onPropertiesSet finds a
			// DateDiff set in the bag.
			return _dateDiff;
		}

		public EntityDefAttributePropertied DateDiff(DateDiffExpression dateDiff)
		{
			// The field and the bag entry are updated together, so a later onPropertiesSet builds
			// a wrapper over the same child set. Passing null stores null in the field and hands
			// null to Properties.Properties.
			_dateDiff = dateDiff;
			Properties.Properties("DateDiff", dateDiff?.Properties);
			return this;
		}

		[Bindable(true)]
		public TimeDiffExpression TimeDiff()
		{
			return _timeDiff;
		}

		public EntityDefAttributePropertied TimeDiff(TimeDiffExpression timeDiff)
		{
			// Keeps the field and the "TimeDiff" bag entry in step, as DateDiff does.
			_timeDiff = timeDiff;
			Properties.Properties("TimeDiff", timeDiff?.Properties);
			return this;
		}

		[Bindable(true)]
		public EntityAttributeHistoryType HistoryType()
		{
			// An unset HistoryType reads as EntityAttributeHistoryType.Default.
			return Properties.EnumOrDefault<EntityAttributeHistoryType>("HistoryType", EntityAttributeHistoryType.Default);
		}
		
		public EntityDefAttributePropertied HistoryType(EntityAttributeHistoryType historyType)
		{
			Properties.Enum<EntityAttributeHistoryType>("HistoryType", historyType);
			return this;
		}

		[Bindable(true)]
		public IOrdered<Propagation> AttributePropagations()
		{
			// Falls back to the shared empty list while no PropagationCollection exists.
			return _attributePropagations ?? OrderedHelper<Propagation>.Empty;
		}
		
		public EntityDefAttributePropertied AttributePropagations(IEnumerable<Propagation> attributePropagations)
		{
			if (attributePropagations != null && attributePropagations.Any())
			{
				if (_attributePropagations == null)
				{
					// PropagationCollection takes the child set directly, as the other dedicated
					// collections below do.
					_attributePropagations = new PropagationCollection(Properties.New("AttributePropagations"));
				}
				_attributePropagations.AddRange(attributePropagations);
			}
			return this;
		}
		
		public EntityDefAttributePropertied AddAttributePropagation(Propagation attributePropagation)
		{
			if (_attributePropagations == null)
			{
				_attributePropagations = new PropagationCollection(Properties.New("AttributePropagations"));
			}
			_attributePropagations.Add(attributePropagation);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveAttributePropagation(Propagation attributePropagation)
		{
			_attributePropagations?.Remove(attributePropagation);
			return this;
		}

		[Bindable(true)]
		public IOrdered<AggregateDef> AttributeAggregate()
		{
			// Same non-null fallback as the other collection getters.
			return _attributeAggregate ?? OrderedHelper<AggregateDef>.Empty;
		}
		
		public EntityDefAttributePropertied AttributeAggregate(IEnumerable<AggregateDef> attributeAggregate)
		{
			if (attributeAggregate != null && attributeAggregate.Any())
			{
				if (_attributeAggregate == null)
				{
					_attributeAggregate = new AggregateDefCollection(Properties.New("AttributeAggregate"));
				}
				_attributeAggregate.AddRange(attributeAggregate);
			}
			return this;
		}
		
		public EntityDefAttributePropertied AddAttributeAggregate(AggregateDef attributeAggregate)
		{
			if (_attributeAggregate == null)
			{
				_attributeAggregate = new AggregateDefCollection(Properties.New("AttributeAggregate"));
			}
			_attributeAggregate.Add(attributeAggregate);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveAttributeAggregate(AggregateDef attributeAggregate)
		{
			_attributeAggregate?.Remove(attributeAggregate);
			return this;
		}

		[Bindable(true)]
		public bool ExcludeFromReportFilter()
		{
			// Reads false when unset.
			return Properties.BoolOrDefault("ExcludeFromReportFilter", false).Value;
		}
		
		public EntityDefAttributePropertied ExcludeFromReportFilter(bool excludeFromReportFilter)
		{
			Properties.Bool("ExcludeFromReportFilter", excludeFromReportFilter);
			return this;
		}

		[Bindable(true)]
		public string DataTag()
		{
			return Properties.String("DataTag");
		}
		
		public EntityDefAttributePropertied DataTag(string dataTag)
		{
			Properties.String("DataTag", dataTag);
			return this;
		}

		[Bindable(true)]
		public IOrdered<AttributeDefault> ItemDefaults()
		{
			// Returns the empty list until item defaults are added or loaded.
			return _itemDefaults ?? OrderedHelper<AttributeDefault>.Empty;
		}
		
		public EntityDefAttributePropertied ItemDefaults(IEnumerable<AttributeDefault> itemDefaults)
		{
			if (itemDefaults != null && itemDefaults.Any())
			{
				if (_itemDefaults == null)
				{
					// Built on a child set under "ItemDefaults", matching the key read in
					// onPropertiesSet.
					_itemDefaults = new AttributeDefaultCollection(Properties.New("ItemDefaults"));
				}
				_itemDefaults.AddRange(itemDefaults);
			}
			return this;
		}
		
		public EntityDefAttributePropertied AddItemDefault(AttributeDefault itemDefault)
		{
			if (_itemDefaults == null)
			{
				_itemDefaults = new AttributeDefaultCollection(Properties.New("ItemDefaults"));
			}
			_itemDefaults.Add(itemDefault);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveItemDefault(AttributeDefault itemDefault)
		{
			_itemDefaults?.Remove(itemDefault);
			return this;
		}

		[Bindable(true)]
		public IOrdered<AttributeGroup> AttributeGroups()
		{
			// Same non-null fallback as the other collection getters.
			return _attributeGroups ?? OrderedHelper<AttributeGroup>.Empty;
		}
		
		public EntityDefAttributePropertied AttributeGroups(IEnumerable<AttributeGroup> attributeGroups)
		{
			if (attributeGroups != null && attributeGroups.Any())
			{
				if (_attributeGroups == null)
				{
					// Created only when there is at least one group to add, or later by Prepare.
					_attributeGroups = new AttributeGroupCollection(Properties.New("AttributeGroups"));
				}
				_attributeGroups.AddRange(attributeGroups);
			}
			return this;
		}
		
		public EntityDefAttributePropertied AddAttributeGroup(AttributeGroup attributeGroup)
		{
			if (_attributeGroups == null)
			{
				_attributeGroups = new AttributeGroupCollection(Properties.New("AttributeGroups"));
			}
			_attributeGroups.Add(attributeGroup);
			return this;
		}
		
		public EntityDefAttributePropertied RemoveAttributeGroup(AttributeGroup attributeGroup)
		{
			_attributeGroups?.Remove(attributeGroup);
			return this;
		}

		[Bindable(true)]
		public EntityDefAttributeLinked Linked()
		{
			return _linked;
		}

		public EntityDefAttributePropertied Linked(EntityDefAttributeLinked linked)
		{
			// Same paired update as DateDiff: the cached wrapper and the "Linked" bag entry change
			// together.
			_linked = linked;
			Properties.Properties("Linked", linked?.Properties);
			return this;
		}

		[Bindable(true)]
		public EntityDefAttributeQuery Query()
		{
			return _query;
		}

		public EntityDefAttributePropertied Query(EntityDefAttributeQuery query)
		{
			// Same paired update, under the "Query" key.
			_query = query;
			Properties.Properties("Query", query?.Properties);
			return this;
		}

		[Bindable(true)]
		public string SourceEntityDef()
		{
			return Properties.String("SourceEntityDef");
		}
		
		public EntityDefAttributePropertied SourceEntityDef(string sourceEntityDef)
		{
			Properties.String("SourceEntityDef", sourceEntityDef);
			return this;
		}

		[Bindable(true)]
		public bool IsCore()
		{
			// Reads false when unset.
			return Properties.BoolOrDefault("IsCore", false).Value;
		}
		
		public EntityDefAttributePropertied IsCore(bool isCore)
		{
			Properties.Bool("IsCore", isCore);
			return this;
		}

		[Bindable(true)]
		public bool IsCrossDomain()
		{
			return Properties.BoolOrDefault("IsCrossDomain", false).Value;
		}
		
		public EntityDefAttributePropertied IsCrossDomain(bool isCrossDomain)
		{
			Properties.Bool("IsCrossDomain", isCrossDomain);
			return this;
		}

		[Bindable(true)]
		public bool IsDynamicAttributeDefinition()
		{
			// Reads false when unset.
			return Properties.BoolOrDefault("IsDynamicAttributeDefinition", false).Value;
		}
		
		public EntityDefAttributePropertied IsDynamicAttributeDefinition(bool isDynamicAttributeDefinition)
		{
			Properties.Bool("IsDynamicAttributeDefinition", isDynamicAttributeDefinition);
			return this;
		}

		[Bindable(true)]
		public SupplementAction SupplementAction()
		{
			// Fully qualified for the same reason as Cardinality: the bare name refers to the
			// method. Unset reads as SupplementAction.None.
			return Properties.EnumOrDefault<SupplementAction>("SupplementAction", alnevan.galnelio.app.supplement.SupplementAction.None);
		}
		
		public EntityDefAttributePropertied SupplementAction(SupplementAction supplementAction)
		{
			Properties.Enum<SupplementAction>("SupplementAction", supplementAction);
			return this;
		}

		[Bindable(true)]
		public UpdateMode Mode()
		{
			// An unset Mode reads as UpdateMode.Default.
			return Properties.EnumOrDefault<UpdateMode>("Mode", UpdateMode.Default);
		}
		
		public EntityDefAttributePropertied Mode(UpdateMode mode)
		{
			Properties.Enum<UpdateMode>("Mode", mode);
			return this;
		}

		// Refreshes every cached wrapper from the bag after the base handler has run. Each field
		// is overwritten, so a wrapper that existed before becomes null when its key is now
		// missing. Collections left null here stay null until an add, a bulk set with items, or
		// Prepare.
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			// The null-conditional reaches ToPropertiedCollection only when the child set exists;
			// otherwise the field is set to null.
			_defaultValues = Properties.Properties("DefaultValues")?.ToPropertiedCollection<DefaultValueBasePropertied>();
			_calculatedSetting = Properties.Properties("CalculatedSetting")?.ToPropertiedCollection<CalculatedSettingPropertied>();
			_dataFunctionParameters = Properties.Properties("DataFunctionParameters")?.ToPropertiedCollection<ParameterPropertied>();
			// Each pattern match keeps the nested set in a local named after its key and builds the
			// wrapper only when that set is non-null.
			_dateDiff = Properties.Properties("DateDiff") is { } dateDiffProperties ? new DateDiffExpression(dateDiffProperties) : null;
			_timeDiff = Properties.Properties("TimeDiff") is { } timeDiffProperties ? new TimeDiffExpression(timeDiffProperties) : null;
			_attributePropagations = Properties.Properties("AttributePropagations") is { } attributePropagationsProperties ? new PropagationCollection(attributePropagationsProperties) : null;
			_attributeAggregate = Properties.Properties("AttributeAggregate") is { } attributeAggregateProperties ? new AggregateDefCollection(attributeAggregateProperties) : null;
			_itemDefaults = Properties.Properties("ItemDefaults") is { } itemDefaultsProperties ? new AttributeDefaultCollection(itemDefaultsProperties) : null;
			_attributeGroups = Properties.Properties("AttributeGroups") is { } attributeGroupsProperties ? new AttributeGroupCollection(attributeGroupsProperties) : null;
			_linked = Properties.Properties("Linked") is { } linkedProperties ? new EntityDefAttributeLinked(linkedProperties) : null;
			_query = Properties.Properties("Query") is { } queryProperties ? new EntityDefAttributeQuery(queryProperties) : null;
		}

		// Ensures all seven collection fields exist, creating each missing one with an empty child
		// set in the bag and keeping any that already exist. DateDiff, TimeDiff, Linked and Query
		// are left alone and may still be null afterwards. A second call creates nothing new.
		void IBuild.Prepare()
		{
			if (_defaultValues == null)
			{
				// After this, DefaultValues() returns this collection instead of the shared Empty
				// list.
				_defaultValues = new PropertiedCollection<DefaultValueBasePropertied>(Properties.New("DefaultValues"));
			}
			if (_calculatedSetting == null)
			{
				_calculatedSetting = new PropertiedCollection<CalculatedSettingPropertied>(Properties.New("CalculatedSetting"));
			}
			if (_dataFunctionParameters == null)
			{
				_dataFunctionParameters = new PropertiedCollection<ParameterPropertied>(Properties.New("DataFunctionParameters"));
			}
			if (_attributePropagations == null)
			{
				_attributePropagations = new PropagationCollection(Properties.New("AttributePropagations"));
			}
			if (_attributeAggregate == null)
			{
				_attributeAggregate = new AggregateDefCollection(Properties.New("AttributeAggregate"));
			}
			if (_itemDefaults == null)
			{
				_itemDefaults = new AttributeDefaultCollection(Properties.New("ItemDefaults"));
			}
			if (_attributeGroups == null)
			{
				// Last of the seven; every collection getter now returns a real collection, not
				// the shared empty one.
				_attributeGroups = new AttributeGroupCollection(Properties.New("AttributeGroups"));
			}
		}
	}
}
