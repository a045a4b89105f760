/*
 * Holds an entity definition as a fluent object backed by properties. Scalar values are read from
 * and written to the inherited Properties collection by key. Each nested section is kept in a
 * typed field, and its data lives in Properties under the section's name. List sections are
 * created lazily on first add and read as an empty ordered sequence while absent; single-object
 * sections are assigned whole and written into Properties at the same time. The overridden
 * onPropertiesSet hook rebuilds every section field from Properties, and IBuild.Prepare creates
 * any missing list sections. Two static helpers rename XML section elements between plain and
 * dotted EntityDef.* names, and Transform uses the reverse rename to turn the stored Definition
 * into an EntityDef.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using alnevan.galnelio.collection;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.aspect;
using alnevan.galnelio.entity.cache;
using alnevan.galnelio.entity.copy;
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hook;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.EmailIn;
using alnevan.galnelio.hub.definition.UnrestrictedAttributes;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.mapping;
using alnevan.galnelio.hub.query.datafunction;
using alnevan.galnelio.option;
using alnevan.galnelio.permission;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.app;
using alnevan.galnelio.capablity;

namespace alnevan.galnelio.entity
{
	// The generator attributes name each property of the definition with its type, matching the
	// hand-written regions below. Bindable(true) on the class and on every getter marks them for
	// data binding. Each section's key is produced by nameof, so a new section needs its
	// attribute, its region, a line in onPropertiesSet and, for lists, a line in Prepare, all
	// using the same member name.
	[alnevan.generators.StringProperty("Name")]
	[alnevan.generators.PropertyAttribute<DeactivateCollection>("Deactivates")]
	[alnevan.generators.PropertyAttribute<TokenCollection>("Tokens")]
	[alnevan.generators.PropertyAttribute<OptionCollection>("Options")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<EntityDefAttributePropertied>>("Attributes")]
	[alnevan.generators.StringProperty("DefaultEntityActionList")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<ParentEntityDefPropertied>>("ParentEntityDefs")]
	[alnevan.generators.StringProperty("DefaultReport")]
	[alnevan.generators.StringProperty("Description")]
	[alnevan.generators.PropertyAttribute<EntityType>("EntityType")] 
 	[alnevan.generators.PropertyAttribute<BooleanType>("IsAttachable")]
	[alnevan.generators.PropertyAttribute<BooleanType>("IsBrowsable")]
	[alnevan.generators.PropertyAttribute<BooleanType>("IsMultiOwner")]
	[alnevan.generators.PropertyAttribute<BooleanType>("IsConfigurable")]
	[alnevan.generators.PropertyAttribute<BooleanType>("IsReportable")]
	[alnevan.generators.PropertyAttribute<BooleanType>("IsSearchable")]
	[alnevan.generators.PropertyAttribute<BooleanType>("IsSparse")]
	[alnevan.generators.StringProperty("Label")]
	[alnevan.generators.StringProperty("LabelAbbv")]
	[alnevan.generators.StringProperty("LabelAbbvPlural")]
	[alnevan.generators.StringProperty("LabelPlural")]
	[alnevan.generators.PropertyAttribute<BooleanType>("OwnerDeleteDeactivatesLinks")]
	[alnevan.generators.PropertyAttribute<BooleanType>("DeleteDeactivatesLinks")]
	[alnevan.generators.PropertyAttribute<BooleanType>("OwnerDeleteDeactivatesOwnerChildren")]
	[alnevan.generators.StringProperty("AppName")]
    [alnevan.generators.StringProperty("AppLabel")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<PermissionPropertied>>("Permissions")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<PlatformHookPropertied>>("PlatformHooks")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<EntityDefTokenPropertied>>("EntityDefTokens")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<EntityDefInvalidationPropertied>>("InvalidationAttributes")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<ScriptSettingsPropertied>>("PlatformScript")]
	[alnevan.generators.PropertyAttribute<EntityStorageType>("StorageType")]
	[alnevan.generators.PropertyAttribute<EntityDelete>("Delete")]
	[alnevan.generators.PropertyAttribute<RecycleBin>("RecycleBin")]
	[alnevan.generators.PropertyAttribute<ExpressionCollection>("Expressions")]
	[alnevan.generators.PropertyAttribute<Copy>("Copy")]
	[alnevan.generators.PropertyAttribute<Behaviors>("Behaviors")]
	[alnevan.generators.PropertyAttribute<EmailIn>("EmailIn")]
	[alnevan.generators.PropertyAttribute<UnrestrictedAttributes>("UnrestrictedAttributes")]
	[alnevan.generators.PropertyAttribute<EntityDefLabeling>("Labeling")]
	[alnevan.generators.PropertyAttribute<DefaultMappings>("DefaultMappings")]
	[alnevan.generators.StringProperty("DocumentLabel")]
	[alnevan.generators.PropertyAttribute<EntityDefNavigate>("Navigate")]
	[alnevan.generators.PropertyAttribute<EntityDefEntityEventCollection>("EntityEvents")]
	[alnevan.generators.PropertyAttribute<EntityDefImport>("Import")]
	[alnevan.generators.StringProperty("AutomationLabel")]
	[alnevan.generators.PropertyAttribute<EntityDefCost>("Cost")]
	[alnevan.generators.PropertyAttribute<DataAspectCollection>("DataAspects")]
	[alnevan.generators.PropertyAttribute<EntityDefCache>("Cache")]
	[alnevan.generators.PropertyAttribute<EntityDefChangeTracking>("ChangeTracking")]
	[alnevan.generators.BoolProperty("IsDynamicEntityDef")]
	[alnevan.generators.BoolProperty("IsProtected")]
	[alnevan.generators.PropertyAttribute<PropertiedCollection<CapabilityPropertied>>("Capablities")]
	[System.ComponentModel.Bindable(true)]
	public partial class EntityDefPropertied : Propertied, alnevan.galnelio.resourcebuilder.IBuild
	{
		// Cache for the composite name built from AppName and Name. It is null until
		// GetCompositeName first runs, and nothing else in the class clears it.
		private string _fqEntityDefName;

		// Builds the composite name once and returns the cached string on every later call. A Name
		// or AppName set after the first call is therefore not reflected. If the helper returns
		// null, the cache stays empty and the next call builds it again.
		public string GetCompositeName()
		{
			if (_fqEntityDefName == null)
			{
				_fqEntityDefName = ObjectNameHelper.CreateCompositeObjectName(AppName(), Name());
			}
			return _fqEntityDefName;
		}

		// Data functions are held only in this field. Unlike the sections below, they are not
		// written into Properties, not rebuilt by onPropertiesSet and not created by Prepare.
		// Replacing Properties leaves this field as it was, and it stays null until a caller
		// assigns it.
		ExtendableCollection<DataFunction> _dataFunctionCollection;
		public ExtendableCollection<DataFunction> DataFunctions
		{
			get { return _dataFunctionCollection; }
			set { _dataFunctionCollection = value; }
		}

		// Builds a data-function collection from properties.Clone() rather than from the passed
		// instance, so the collection does not share the caller's object.
		// DataFunctionCollection.CreateDataFunction is handed to the ExtendableCollection
		// constructor alongside it. A null argument throws on the Clone call.
		public static ExtendableCollection<DataFunction> CreateDataFunctions(PropertyCollection properties)
		{
			return new ExtendableCollection<DataFunction>(properties.Clone(), DataFunctionCollection.CreateDataFunction);
		}
		// Renames the section elements directly under an entity definition to dotted EntityDef.*
		// names and returns the element it was given, changed in place rather than copied.
		// Element(name) finds only the first direct child with that name, so nested or repeated
		// elements keep their names, and a missing section is simply skipped. The
		// Attribute.DefaultValues children that RevertLoaderTransformation renames are not touched
		// here.
		public static XElement ApplyLoaderTransformation(XElement entityDefXml)
		{
			// Example: a root with children <Attributes> and <Permissions> ends with
			// <EntityDef.Attributes> and <EntityDef.Permissions>. Each renamed element keeps its
			// children and XML attributes; only its name changes.
			XElement attributeSets = entityDefXml.Element("Attributes");
            if (attributeSets != null)
            {
                attributeSets.Name = "EntityDef.Attributes";
            }

			// Each block below repeats the same look-up-then-rename step for one section; the
			// order of the blocks does not matter because they touch different elements.
			XElement parentEntityDefSets = entityDefXml.Element("ParentEntityDefs");
            if (parentEntityDefSets != null)
            {
                parentEntityDefSets.Name = "EntityDef.ParentEntityDefs";
            }

			XElement permissionSets = entityDefXml.Element("Permissions");
            if (permissionSets != null)
            {
                permissionSets.Name = "EntityDef.Permissions";
            }

			XElement platformHookSets = entityDefXml.Element("PlatformHooks");
			if (platformHookSets != null)
			{
				platformHookSets.Name = "EntityDef.PlatformHooks";
			}

			XElement entityDefTokenSets = entityDefXml.Element("EntityDefTokens");
			if (entityDefTokenSets != null)
			{
				entityDefTokenSets.Name = "EntityDef.EntityDefTokens";
			}

			// The XML section name here is EntityDefInvalidations, not the InvalidationAttributes
			// key used by the property region. RevertLoaderTransformation maps the same pair of
			// names back.
			XElement entityDefInvalidationSets = entityDefXml.Element("EntityDefInvalidations");
			if (entityDefInvalidationSets != null)
			{
				entityDefInvalidationSets.Name = "EntityDef.EntityDefInvalidations";
			}
			return entityDefXml;
		}


		// Undoes ApplyLoaderTransformation in place and returns the same element: each dotted
		// EntityDef.* section directly under the root gets its plain name back. The Attributes
		// section also gets one more level of renaming inside its Attribute elements. Absent
		// sections are skipped, so XML that was never transformed comes back unchanged.
		public static XElement RevertLoaderTransformation(XElement entityDefXml)
		{
			// XPathSelectElement with a bare name is a child-axis path. It finds the first direct
			// child named EntityDef.Attributes, the same element Element would find. The dot is a
			// legal character in an XML name, so it needs no escaping.
			XElement attributeSets = entityDefXml.XPathSelectElement("EntityDef.Attributes");
			if (attributeSets != null)
			{
				attributeSets.Name = "Attributes";

				// Descendants walks every Attribute element at any depth under the section, not
				// only direct children. For each one, its first direct Attribute.DefaultValues
				// child is renamed to DefaultValues. Attributes without that child are left alone.
				var attributeEntryXml = attributeSets.Descendants("Attribute");
				foreach (var attrDefXml in attributeEntryXml)
				{
					// Transform the child nodes of attrDef
					var defaultValueSets = attrDefXml.Element("Attribute.DefaultValues");
					// Only the element name changes here; the default values inside keep their own
					// names.
					if (defaultValueSets != null)
					{
						defaultValueSets.Name = "DefaultValues";
					}
				}
			}

			// The remaining sections are found with Element, first direct child only. They use the
			// same dotted names that ApplyLoaderTransformation writes.
			XElement parentEntityDefSets = entityDefXml.Element("EntityDef.ParentEntityDefs");
			if (parentEntityDefSets != null)
			{
				parentEntityDefSets.Name = "ParentEntityDefs";
			}

			XElement permissionSets = entityDefXml.Element("EntityDef.Permissions");
			if (permissionSets != null)
			{
				permissionSets.Name = "Permissions";
			}

			XElement platformHookSets = entityDefXml.Element("EntityDef.PlatformHooks");
			if (platformHookSets != null)
			{
				platformHookSets.Name = "PlatformHooks";
			}

			XElement entityDefTokenSets = entityDefXml.Element("EntityDef.EntityDefTokens");
			if (entityDefTokenSets != null)
			{
				entityDefTokenSets.Name = "EntityDefTokens";
			}

			// EntityDef.EntityDefInvalidations goes back to EntityDefInvalidations, the name
			// ApplyLoaderTransformation reads.
			XElement entityDefInvalidationSets = entityDefXml.Element("EntityDef.EntityDefInvalidations");
			if (entityDefInvalidationSets != null)
			{
				entityDefInvalidationSets.Name = "EntityDefInvalidations";
			}
			return entityDefXml;
		}

		/// <summary>
		/// Transform this XML structure into an EntityDef ready for consumption.  
		/// </summary>
		public EntityDef Transform()
		{
			// Parses the Definition string on each call, so every call yields a fresh XML tree and
			// a fresh EntityDef. Malformed XML throws from XElement.Parse before the loader runs.
			// The rename runs before loading, so the loader receives plain section names rather
			// than dotted ones.
			var transformedDef = RevertLoaderTransformation(XElement.Parse(Definition));
			// A new EntityDefLoader is created for each call. Nothing about the loaded EntityDef
			// is cached on this object, and later changes to it do not flow back into Definition.
			return new EntityDefLoader().CreateFromXml(transformedDef);
		}

		// Starts an empty definition. The string is passed to the base constructor, and every
		// section field stays null until set, added to, prepared or rebuilt.
		public EntityDefPropertied() : base("EntityDefPropertied") { }

		// Wraps an existing property collection instead of starting empty. Section fields are
		// filled from it by onPropertiesSet rather than by this constructor.
		public EntityDefPropertied(PropertyCollection properties) : base(properties) { }

		#region Name attribute

		// Scalar string values have no backing field. Getter and setter both go straight to
		// Properties under the key produced by nameof, here Name.
		[System.ComponentModel.Bindable(true)]
		public string Name()
		{
			return Properties.String(nameof(Name));
		}

		// Returns this so setters can be chained, as every setter in this class does. Changing the
		// name after GetCompositeName has run does not refresh that method's cached result.
		public EntityDefPropertied Name(string name)
		{
			Properties.String(nameof(Name), name);
			return this;
		}

		#endregion

		#region Deactivates attribute

		// Backing field for the Deactivates list. It is null until the first single add, a
		// non-empty bulk set, Prepare, or onPropertiesSet finding a Deactivates entry in
		// Properties.
		DeactivateCollection _deactivates;

		// Never returns null: an unset list reads as OrderedHelper<Deactivate>.Empty, so callers
		// can enumerate it without checking for null.
		[System.ComponentModel.Bindable(true)]
		public IOrdered<Deactivate> Deactivates()
		{
			IOrdered<Deactivate> result = _deactivates;
			return result ?? OrderedHelper<Deactivate>.Empty;
		}

		// Appends to any existing list rather than replacing it; two calls with two items each
		// leave four items. A null or empty sequence changes nothing, and Properties.New is not
		// called, so the section stays absent.
		public EntityDefPropertied Deactivates(IEnumerable<Deactivate> deactivates)
		{
			// Any() starts enumerating the sequence here and AddRange enumerates it again, so a
			// lazily produced sequence is walked twice.
			if (deactivates != null && deactivates.Any())
			{
				if (_deactivates == null)
				{
					// The collection is built on what Properties.New returns for the Deactivates
					// key. onPropertiesSet reads that same key back, so both must keep using
					// nameof(Deactivates).
					_deactivates = new DeactivateCollection(Properties.New(nameof(Deactivates)));
				}
				_deactivates.AddRange(deactivates);
			}
			return this;
		}

		// Unlike the bulk setter, a single add creates the collection whatever the argument is,
		// then hands the item to it.
		public EntityDefPropertied AddDeactivate(Deactivate deactivate)
		{
			if (_deactivates == null)
			{
				_deactivates = new DeactivateCollection(Properties.New(nameof(Deactivates)));
			}
			_deactivates.Add(deactivate);
			return this;
		}

		// Does nothing when the list was never created. Otherwise removal is left to the
		// collection, and the collection stays in place even when it becomes empty.
		public EntityDefPropertied RemoveDeactivate(Deactivate deactivate)
		{
			_deactivates?.Remove(deactivate);
			return this;
		}

		#endregion

		#region Tokens attribute

		// Tokens follow the same lazy-list pattern as Deactivates: null until first needed, read
		// as empty while unset, and appended to rather than replaced by the bulk setter.
		TokenCollection _tokens;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<Token> Tokens()
		{
			IOrdered<Token> result = _tokens;
			return result ?? OrderedHelper<Token>.Empty;
		}

		// Example: Tokens(new[] { a }) followed by Tokens(new Token[0]) leaves one token, because
		// the empty call returns before touching the collection.
		public EntityDefPropertied Tokens(IEnumerable<Token> tokens)
		{
			if (tokens != null && tokens.Any())
			{
				if (_tokens == null)
				{
					_tokens = new TokenCollection(Properties.New(nameof(Tokens)));
				}
				_tokens.AddRange(tokens);
			}
			return this;
		}

		// Creates the Tokens collection on first use, under the same key onPropertiesSet and
		// Prepare use.
		public EntityDefPropertied AddToken(Token token)
		{
			if (_tokens == null)
			{
				_tokens = new TokenCollection(Properties.New(nameof(Tokens)));
			}

			_tokens.Add(token);
			return this;
		}

		// A no-op while the token list is unset.
		public EntityDefPropertied RemoveToken(Token token)
		{
			_tokens?.Remove(token);
			return this;
		}

		#endregion

		#region Options attribute

		// Options use their own OptionCollection type but the same lazy creation, empty read and
		// append rules as the other lists.
		OptionCollection _options;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<Option> Options()
		{
			IOrdered<Option> result = _options;
			return result ?? OrderedHelper<Option>.Empty;
		}

		// A null or empty sequence leaves the options as they were and does not create the
		// section.
		public EntityDefPropertied Options(IEnumerable<Option> options)
		{
			if (options != null && options.Any())
			{
				if (_options == null)
				{
					_options = new OptionCollection(Properties.New(nameof(Options)));
				}
				_options.AddRange(options);
			}
			return this;
		}

		// Creates the Options collection under the Options key on first use.
		public EntityDefPropertied AddOption(Option option)
		{
			if (_options == null)
			{
				_options = new OptionCollection(Properties.New(nameof(Options)));
			}

			_options.Add(option);
			return this;
		}

		public EntityDefPropertied RemoveOption(Option option)
		{
			_options?.Remove(option);
			return this;
		}

		#endregion

		#region Attributes attribute

		// Attribute definitions use the generic PropertiedCollection. onPropertiesSet rebuilds it
		// through ToPropertiedCollection rather than a constructor, but creation here follows the
		// same lazy rule.
		PropertiedCollection<EntityDefAttributePropertied> _attributes;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<EntityDefAttributePropertied> Attributes()
		{
			IOrdered<EntityDefAttributePropertied> result = _attributes;
			return result ?? OrderedHelper<EntityDefAttributePropertied>.Empty;
		}

		// Appends the given attributes; duplicates are passed on to the collection as they come.
		public EntityDefPropertied Attributes(IEnumerable<EntityDefAttributePropertied> attributes)
		{
			if (attributes != null && attributes.Any())
			{
				if (_attributes == null)
				{
					_attributes = new PropertiedCollection<EntityDefAttributePropertied>(Properties.New(nameof(Attributes)));
				}
				_attributes.AddRange(attributes);
			}
			return this;
		}

		// First add creates the collection under the Attributes key.
		public EntityDefPropertied AddAttribute(EntityDefAttributePropertied attribute)
		{
			if (_attributes == null)
			{
				_attributes = new PropertiedCollection<EntityDefAttributePropertied>(Properties.New(nameof(Attributes)));
			}
			_attributes.Add(attribute);
			return this;
		}

		// Removing from an unset list is a no-op.
		public EntityDefPropertied RemoveAttribute(EntityDefAttributePropertied attribute)
		{
			_attributes?.Remove(attribute);
			return this;
		}

		#endregion

		#region DefaultEntityActionList attribute

		// Another value stored only in Properties under its nameof key.
		[System.ComponentModel.Bindable(true)]
		public string DefaultEntityActionList()
		{
			return Properties.String(nameof(DefaultEntityActionList));
		}

		public EntityDefPropertied DefaultEntityActionList(string defaultEntityActionList)
		{
			Properties.String(nameof(DefaultEntityActionList), defaultEntityActionList);
			return this;
		}

		#endregion

		#region ParentEntityDefs attribute

		// Parent definitions are a lazily created generic collection, empty on read while unset.
		PropertiedCollection<ParentEntityDefPropertied> _parentEntityDefs;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<ParentEntityDefPropertied> ParentEntityDefs()
		{
			IOrdered<ParentEntityDefPropertied> result = _parentEntityDefs;
			return result ?? OrderedHelper<ParentEntityDefPropertied>.Empty;
		}

		// Appends to the parents already present. A null or empty sequence changes nothing.
		public EntityDefPropertied ParentEntityDefs(IEnumerable<ParentEntityDefPropertied> parentEntityDefs)
		{
			if (parentEntityDefs != null && parentEntityDefs.Any())
			{
				if (_parentEntityDefs == null)
				{
					_parentEntityDefs = new PropertiedCollection<ParentEntityDefPropertied>(Properties.New(nameof(ParentEntityDefs)));
				}
				_parentEntityDefs.AddRange(parentEntityDefs);
			}
			return this;
		}

		// First add creates the collection under the ParentEntityDefs key.
		public EntityDefPropertied AddParentEntityDef(ParentEntityDefPropertied parentEntityDef)
		{
			if (_parentEntityDefs == null)
			{
				_parentEntityDefs = new PropertiedCollection<ParentEntityDefPropertied>(Properties.New(nameof(ParentEntityDefs)));
			}
			_parentEntityDefs.Add(parentEntityDef);
			return this;
		}

		// A no-op while no parents have been added.
		public EntityDefPropertied RemoveParentEntityDef(ParentEntityDefPropertied parentEntityDef)
		{
			_parentEntityDefs?.Remove(parentEntityDef);
			return this;
		}

		#endregion

		#region DefaultReport attribute

		// String value stored under the DefaultReport key.
		[System.ComponentModel.Bindable(true)]
		public string DefaultReport()
		{
			return Properties.String(nameof(DefaultReport));
		}

		public EntityDefPropertied DefaultReport(string defaultReport)
		{
			Properties.String(nameof(DefaultReport), defaultReport);
			return this;
		}

		#endregion

		#region Description attribute

		// String value stored under the Description key.
		[System.ComponentModel.Bindable(true)]
		public string Description()
		{
			return Properties.String(nameof(Description));
		}

		public EntityDefPropertied Description(string description)
		{
			Properties.String(nameof(Description), description);
			return this;
		}

		#endregion

		#region EntityType attribute

		// Enum values are written through Properties.Enum and read through EnumOrDefault, with
		// EntityType.Document passed as the fallback for an unset value.
		[System.ComponentModel.Bindable(true)]
		public EntityType EntityType()
		{
			return Properties.EnumOrDefault(nameof(EntityType), alnevan.galnelio.entity.EntityType.Document);
		}

		// Setting the value stores it explicitly, even when it equals the Document fallback.
		public EntityDefPropertied EntityType(EntityType entityType)
		{
			Properties.Enum(nameof(EntityType), entityType);
			return this;
		}

		#endregion

		#region IsAttachable attribute

		// Each BooleanType flag passes BooleanType.Default as the fallback to EnumOrDefault, so an
		// unset flag reads as Default.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsAttachable()
		{
			return Properties.EnumOrDefault(nameof(IsAttachable), BooleanType.Default);
		}

		// Stores the flag under the IsAttachable key.
		public EntityDefPropertied IsAttachable(BooleanType isAttachable)
		{
			Properties.Enum(nameof(IsAttachable), isAttachable);
			return this;
		}

		#endregion

		#region IsBrowsable attribute

		// Same BooleanType pattern, keyed IsBrowsable.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsBrowsable()
		{
			return Properties.EnumOrDefault(nameof(IsBrowsable), BooleanType.Default);
		}

		public EntityDefPropertied IsBrowsable(BooleanType isBrowsable)
		{
			Properties.Enum(nameof(IsBrowsable), isBrowsable);
			return this;
		}

		#endregion

		#region IsMultiOwner attribute

		// Same BooleanType pattern, keyed IsMultiOwner.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsMultiOwner()
		{
			return Properties.EnumOrDefault(nameof(IsMultiOwner), BooleanType.Default);
		}

		public EntityDefPropertied IsMultiOwner(BooleanType isMultiOwner)
		{
			Properties.Enum(nameof(IsMultiOwner), isMultiOwner);
			return this;
		}

		#endregion

		#region IsConfigurable attribute

		// Same BooleanType pattern, keyed IsConfigurable.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsConfigurable()
		{
			return Properties.EnumOrDefault(nameof(IsConfigurable), BooleanType.Default);
		}

		public EntityDefPropertied IsConfigurable(BooleanType isConfigurable)
		{
			Properties.Enum(nameof(IsConfigurable), isConfigurable);
			return this;
		}

		#endregion

		#region IsReportable attribute

		// Same BooleanType pattern, keyed IsReportable.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsReportable()
		{
			return Properties.EnumOrDefault(nameof(IsReportable), BooleanType.Default);
		}

		public EntityDefPropertied IsReportable(BooleanType isReportable)
		{
			Properties.Enum(nameof(IsReportable), isReportable);
			return this;
		}

		#endregion

		#region IsSearchable attribute

		// Same BooleanType pattern, keyed IsSearchable.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsSearchable()
		{
			return Properties.EnumOrDefault(nameof(IsSearchable), BooleanType.Default);
		}

		public EntityDefPropertied IsSearchable(BooleanType isSearchable)
		{
			Properties.Enum(nameof(IsSearchable), isSearchable);
			return this;
		}

		#endregion

		#region IsSparse attribute

		// Same BooleanType pattern, keyed IsSparse.
		[System.ComponentModel.Bindable(true)]
		public BooleanType IsSparse()
		{
			return Properties.EnumOrDefault(nameof(IsSparse), BooleanType.Default);
		}

		public EntityDefPropertied IsSparse(BooleanType isSparse)
		{
			Properties.Enum(nameof(IsSparse), isSparse);
			return this;
		}

		#endregion

		#region Label attribute

		// Label strings are plain keyed values with no fallback applied in this class.
		[System.ComponentModel.Bindable(true)]
		public string Label()
		{
			return Properties.String(nameof(Label));
		}

		public EntityDefPropertied Label(string label)
		{
			Properties.String(nameof(Label), label);
			return this;
		}

		#endregion

		#region LabelAbbv attribute

		// Abbreviated label stored under the LabelAbbv key.
		[System.ComponentModel.Bindable(true)]
		public string LabelAbbv()
		{
			return Properties.String(nameof(LabelAbbv));
		}

		public EntityDefPropertied LabelAbbv(string labelAbbv)
		{
			Properties.String(nameof(LabelAbbv), labelAbbv);
			return this;
		}

		#endregion

		#region LabelAbbvPlural attribute

		// Plural abbreviated label stored under the LabelAbbvPlural key.
		[System.ComponentModel.Bindable(true)]
		public string LabelAbbvPlural()
		{
			return Properties.String(nameof(LabelAbbvPlural));
		}

		public EntityDefPropertied LabelAbbvPlural(string labelAbbvPlural)
		{
			Properties.String(nameof(LabelAbbvPlural), labelAbbvPlural);
			return this;
		}

		#endregion

		#region LabelPlural attribute

		// Plural label stored under the LabelPlural key.
		[System.ComponentModel.Bindable(true)]
		public string LabelPlural()
		{
			return Properties.String(nameof(LabelPlural));
		}

		public EntityDefPropertied LabelPlural(string labelPlural)
		{
			Properties.String(nameof(LabelPlural), labelPlural);
			return this;
		}

		#endregion

		#region OwnerDeleteDeactivatesLinks attribute

		// BooleanType flag with Default as the read fallback, keyed OwnerDeleteDeactivatesLinks.
		[System.ComponentModel.Bindable(true)]
		public BooleanType OwnerDeleteDeactivatesLinks()
		{
			return Properties.EnumOrDefault(nameof(OwnerDeleteDeactivatesLinks), BooleanType.Default);
		}

		public EntityDefPropertied OwnerDeleteDeactivatesLinks(BooleanType ownerDeleteDeactivatesLinks)
		{
			Properties.Enum(nameof(OwnerDeleteDeactivatesLinks), ownerDeleteDeactivatesLinks);
			return this;
		}

		#endregion

		#region DeleteDeactivatesLinks attribute

		// BooleanType flag with Default as the read fallback, keyed DeleteDeactivatesLinks.
		[System.ComponentModel.Bindable(true)]
		public BooleanType DeleteDeactivatesLinks()
		{
			return Properties.EnumOrDefault(nameof(DeleteDeactivatesLinks), BooleanType.Default);
		}

		public EntityDefPropertied DeleteDeactivatesLinks(BooleanType deleteDeactivatesLinks)
		{
			Properties.Enum(nameof(DeleteDeactivatesLinks), deleteDeactivatesLinks);
			return this;
		}

		#endregion

		#region OwnerDeleteDeactivatesOwnerChildren attribute

		// BooleanType flag with Default as the read fallback, keyed
		// OwnerDeleteDeactivatesOwnerChildren.
		[System.ComponentModel.Bindable(true)]
		public BooleanType OwnerDeleteDeactivatesOwnerChildren()
		{
			return Properties.EnumOrDefault(nameof(OwnerDeleteDeactivatesOwnerChildren), BooleanType.Default);
		}

		public EntityDefPropertied OwnerDeleteDeactivatesOwnerChildren(BooleanType ownerDeleteDeactivatesOwnerChildren)
		{
			Properties.Enum(nameof(OwnerDeleteDeactivatesOwnerChildren), ownerDeleteDeactivatesOwnerChildren);
			return this;
		}

		#endregion

		#region AppName attribute

		// AppName is the other input to GetCompositeName. As with Name, a change after the first
		// composite-name call is not picked up.
		[System.ComponentModel.Bindable(true)]
		public string AppName()
		{
			return Properties.String(nameof(AppName));
		}

		// Stores the application name under the AppName key and returns this for chaining.
		public EntityDefPropertied AppName(string appName)
		{
			Properties.String(nameof(AppName), appName);
			return this;
		}

		#endregion

        #region AppLabel attribute

        // String value stored under the AppLabel key; it takes no part in the composite name.
        [System.ComponentModel.Bindable(true)]
        public string AppLabel()
        {
            return Properties.String(nameof(AppLabel));
        }

        public EntityDefPropertied AppLabel(string appLabel)
        {
            Properties.String(nameof(AppLabel), appLabel);
            return this;
        }
        #endregion
        #region Permissions attribute

        // Permissions are a lazily created generic collection, empty on read while unset.
        PropertiedCollection<PermissionPropertied> _permissions;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<PermissionPropertied> Permissions()
		{
			IOrdered<PermissionPropertied> result = _permissions;
			return result ?? OrderedHelper<PermissionPropertied>.Empty;
		}

		// Appends permissions. A null or empty sequence leaves the section absent.
		public EntityDefPropertied Permissions(IEnumerable<PermissionPropertied> permissions)
		{
			if (permissions != null && permissions.Any())
			{
				if (_permissions == null)
				{
					_permissions = new PropertiedCollection<PermissionPropertied>(Properties.New(nameof(Permissions)));
				}
				_permissions.AddRange(permissions);
			}
			return this;
		}

		// First add creates the collection under the Permissions key.
		public EntityDefPropertied AddPermission(PermissionPropertied permission)
		{
			if (_permissions == null)
			{
				_permissions = new PropertiedCollection<PermissionPropertied>(Properties.New(nameof(Permissions)));
			}
			_permissions.Add(permission);
			return this;
		}

		// A no-op while no permissions have been added.
		public EntityDefPropertied RemovePermission(PermissionPropertied permission)
		{
			_permissions?.Remove(permission);
			return this;
		}

		#endregion

		#region PlatformHooks attribute

		// Platform hooks follow the same lazy generic-collection pattern.
		PropertiedCollection<PlatformHookPropertied> _platformHooks;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<PlatformHookPropertied> PlatformHooks()
		{
			IOrdered<PlatformHookPropertied> result = _platformHooks;
			return result ?? OrderedHelper<PlatformHookPropertied>.Empty;
		}

		// Appends hooks. A null or empty sequence is ignored.
		public EntityDefPropertied PlatformHooks(IEnumerable<PlatformHookPropertied> platformHooks)
		{
			if (platformHooks != null && platformHooks.Any())
			{
				if (_platformHooks == null)
				{
					_platformHooks = new PropertiedCollection<PlatformHookPropertied>(Properties.New(nameof(PlatformHooks)));
				}
				_platformHooks.AddRange(platformHooks);
			}
			return this;
		}

		public EntityDefPropertied AddPlatformHook(PlatformHookPropertied platformHook)
		{
			if (_platformHooks == null)
			{
				_platformHooks = new PropertiedCollection<PlatformHookPropertied>(Properties.New(nameof(PlatformHooks)));
			}
			_platformHooks.Add(platformHook);
			return this;
		}

		public EntityDefPropertied RemovePlatformHook(PlatformHookPropertied platformHook)
		{
			_platformHooks?.Remove(platformHook);
			return this;
		}

		#endregion

		#region EntityDefTokens attribute

		// Entity definition tokens are a separate list from Tokens, with their own key and their
		// own lazy collection.
		PropertiedCollection<EntityDefTokenPropertied> _entityDefTokens;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<EntityDefTokenPropertied> EntityDefTokens()
		{
			IOrdered<EntityDefTokenPropertied> result = _entityDefTokens;
			return result ?? OrderedHelper<EntityDefTokenPropertied>.Empty;
		}

		// Appends entity definition tokens. A null or empty sequence is ignored.
		public EntityDefPropertied EntityDefTokens(IEnumerable<EntityDefTokenPropertied> entityDefTokens)
		{
			if (entityDefTokens != null && entityDefTokens.Any())
			{
				if (_entityDefTokens == null)
				{
					_entityDefTokens = new PropertiedCollection<EntityDefTokenPropertied>(Properties.New(nameof(EntityDefTokens)));
				}
				_entityDefTokens.AddRange(entityDefTokens);
			}
			return this;
		}

		public EntityDefPropertied AddEntityDefToken(EntityDefTokenPropertied entityDefToken)
		{
			if (_entityDefTokens == null)
			{
				_entityDefTokens = new PropertiedCollection<EntityDefTokenPropertied>(Properties.New(nameof(EntityDefTokens)));
			}
			_entityDefTokens.Add(entityDefToken);
			return this;
		}

		public EntityDefPropertied RemoveEntityDefToken(EntityDefTokenPropertied entityDefToken)
		{
			_entityDefTokens?.Remove(entityDefToken);
			return this;
		}

		#endregion

		#region InvalidationAttributes attribute

		// Kept under the InvalidationAttributes key in Properties, while the XML helpers above
		// name the section EntityDefInvalidations.
		PropertiedCollection<EntityDefInvalidationPropertied> _invalidationAttributes;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<EntityDefInvalidationPropertied> InvalidationAttributes()
		{
			IOrdered<EntityDefInvalidationPropertied> result = _invalidationAttributes;
			return result ?? OrderedHelper<EntityDefInvalidationPropertied>.Empty;
		}

		// Appends invalidation entries. A null or empty sequence is ignored.
		public EntityDefPropertied InvalidationAttributes(IEnumerable<EntityDefInvalidationPropertied> invalidationAttributes)
		{
			if (invalidationAttributes != null && invalidationAttributes.Any())
			{
				if (_invalidationAttributes == null)
				{
					_invalidationAttributes = new PropertiedCollection<EntityDefInvalidationPropertied>(Properties.New(nameof(InvalidationAttributes)));
				}
				_invalidationAttributes.AddRange(invalidationAttributes);
			}
			return this;
		}

		public EntityDefPropertied AddInvalidationAttribute(EntityDefInvalidationPropertied invalidationAttribute)
		{
			if (_invalidationAttributes == null)
			{
				_invalidationAttributes = new PropertiedCollection<EntityDefInvalidationPropertied>(Properties.New(nameof(InvalidationAttributes)));
			}
			_invalidationAttributes.Add(invalidationAttribute);
			return this;
		}

		public EntityDefPropertied RemoveInvalidationAttribute(EntityDefInvalidationPropertied invalidationAttribute)
		{
			_invalidationAttributes?.Remove(invalidationAttribute);
			return this;
		}

		#endregion

		#region PlatformScript attribute

		// PlatformScript holds a list of script settings, lazily created like the other lists.
		PropertiedCollection<ScriptSettingsPropertied> _platformScript;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<ScriptSettingsPropertied> PlatformScript()
		{
			IOrdered<ScriptSettingsPropertied> result = _platformScript;
			return result ?? OrderedHelper<ScriptSettingsPropertied>.Empty;
		}

		// Appends script settings. A null or empty sequence is ignored.
		public EntityDefPropertied PlatformScript(IEnumerable<ScriptSettingsPropertied> platformScript)
		{
			if (platformScript != null && platformScript.Any())
			{
				if (_platformScript == null)
				{
					_platformScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New(nameof(PlatformScript)));
				}
				_platformScript.AddRange(platformScript);
			}
			return this;
		}

		public EntityDefPropertied AddPlatformScript(ScriptSettingsPropertied platformScript)
		{
			if (_platformScript == null)
			{
				_platformScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New(nameof(PlatformScript)));
			}
			_platformScript.Add(platformScript);
			return this;
		}

		public EntityDefPropertied RemovePlatformScript(ScriptSettingsPropertied platformScript)
		{
			_platformScript?.Remove(platformScript);
			return this;
		}

		#endregion

		#region StorageType attribute

		// Enum value read with EntityStorageType.Entity as the fallback passed to EnumOrDefault.
		[System.ComponentModel.Bindable(true)]
		public EntityStorageType StorageType()
		{
			return Properties.EnumOrDefault(nameof(StorageType), EntityStorageType.Entity);
		}

		public EntityDefPropertied StorageType(EntityStorageType storageType)
		{
			Properties.Enum(nameof(StorageType), storageType);
			return this;
		}

		#endregion

		#region Delete attribute

		// Single-object sections keep the object in a field and its Properties under the section
		// key. Unlike the lists, the getter returns null while unset, and Prepare never creates
		// one.
		EntityDelete _delete;

		/// <summary>
		/// Controls the behaviour of delete disposition.
		/// </summary>
		[System.ComponentModel.Bindable(true)]
		public EntityDelete Delete()
		{
			return _delete;
		}

		// Replaces rather than merges: the field takes the new object and Properties gets that
		// object's Properties under the Delete key. Passing null stores null in both through the
		// ?. operator instead of throwing.
		public EntityDefPropertied Delete(EntityDelete delete)
		{
			_delete = delete;
			// Field and Properties must be set together. onPropertiesSet rebuilds the field only
			// from this Properties entry, so an object held only in the field would be replaced on
			// the next rebuild.
			Properties.Properties(nameof(Delete), delete?.Properties);
			return this;
		}

		#endregion

		#region RecycleBin attribute

		// Same single-object pattern as Delete, keyed RecycleBin; the getter is null while unset.
		RecycleBin _recycleBin;

		/// <summary>
		/// Controls the behaviour of the recycle bin.
		/// </summary>
		[System.ComponentModel.Bindable(true)]
		public RecycleBin RecycleBin()
		{
			return _recycleBin;
		}

		// Replaces the recycle-bin settings in the field and in Properties together; null clears
		// both.
		public EntityDefPropertied RecycleBin(RecycleBin recycleBin)
		{
			_recycleBin = recycleBin;
			Properties.Properties(nameof(RecycleBin), recycleBin?.Properties);
			return this;
		}

		#endregion

		#region Expressions attribute

		// Expressions are an ordered list with their own collection type, created lazily and read
		// as empty while unset.
		ExpressionCollection _expressions;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<Expression> Expressions()
		{
			IOrdered<Expression> result = _expressions;
			return result ?? OrderedHelper<Expression>.Empty;
		}

		// Appends expressions. A null or empty sequence is ignored and does not create the
		// section.
		public EntityDefPropertied Expressions(IEnumerable<Expression> expressions)
		{
			if (expressions != null && expressions.Any())
			{
				if (_expressions == null)
				{
					_expressions = new ExpressionCollection(Properties.New(nameof(Expressions)));
				}
				_expressions.AddRange(expressions);
			}
			return this;
		}

		// First add creates the collection under the Expressions key.
		public EntityDefPropertied AddExpression(Expression expression)
		{
			if (_expressions == null)
			{
				_expressions = new ExpressionCollection(Properties.New(nameof(Expressions)));
			}
			_expressions.Add(expression);
			return this;
		}

		public EntityDefPropertied RemoveExpression(Expression expression)
		{
			_expressions?.Remove(expression);
			return this;
		}

		#endregion

		#region Copy attribute

		// Single-object section keyed Copy; the getter returns null while unset.
		Copy _copy;

		[System.ComponentModel.Bindable(true)]
		public Copy Copy()
		{
			return _copy;
		}

		// Replaces the copy settings in the field and in Properties together; null clears both.
		public EntityDefPropertied Copy(Copy copy)
		{
			_copy = copy;
			Properties.Properties(nameof(Copy), copy?.Properties);
			return this;
		}

		#endregion

		#region Behaviors attribute

		// Single-object section keyed Behaviors.
		Behaviors _behaviors;

		[System.ComponentModel.Bindable(true)]
		public Behaviors Behaviors()
		{
			return _behaviors;
		}

		// Replaces the behaviors in the field and in Properties together; null clears both.
		public EntityDefPropertied Behaviors(Behaviors behaviors)
		{
			_behaviors = behaviors;
			Properties.Properties(nameof(Behaviors), behaviors?.Properties);
			return this;
		}

		#endregion

		#region EmailIn attribute

		// Single-object section keyed EmailIn.
		EmailIn _emailIn;

		[System.ComponentModel.Bindable(true)]
		public EmailIn EmailIn()
		{
			return _emailIn;
		}

		// Replaces the EmailIn settings in the field and in Properties; null clears both.
		public EntityDefPropertied EmailIn(EmailIn emailIn)
		{
			_emailIn = emailIn;
			Properties.Properties(nameof(EmailIn), emailIn?.Properties);
			return this;
		}

		#endregion

		#region UnrestrictedAttributes attribute

		// Single-object section keyed UnrestrictedAttributes.
		UnrestrictedAttributes _unrestrictedAttributes;

		[System.ComponentModel.Bindable(true)]
		public UnrestrictedAttributes UnrestrictedAttributes()
		{
			return _unrestrictedAttributes;
		}

		// Replaces the section in the field and in Properties; null clears both.
		public EntityDefPropertied UnrestrictedAttributes(UnrestrictedAttributes unrestrictedAttributes)
		{
			_unrestrictedAttributes = unrestrictedAttributes;
			Properties.Properties(nameof(UnrestrictedAttributes), unrestrictedAttributes?.Properties);
			return this;
		}

		#endregion

		#region Labeling attribute

		// Single-object section keyed Labeling, separate from the Label strings above.
		EntityDefLabeling _labeling;

		[System.ComponentModel.Bindable(true)]
		public EntityDefLabeling Labeling()
		{
			return _labeling;
		}

		// Replaces the labeling settings in the field and in Properties; null clears both.
		public EntityDefPropertied Labeling(EntityDefLabeling labeling)
		{
			_labeling = labeling;
			Properties.Properties(nameof(Labeling), labeling?.Properties);
			return this;
		}

		#endregion

		#region DefaultMappings attribute

		// Single-object section keyed DefaultMappings.
		DefaultMappings _defaultMappings;

		[System.ComponentModel.Bindable(true)]
		public DefaultMappings DefaultMappings()
		{
			return _defaultMappings;
		}

		// Replaces the mappings in the field and in Properties; null clears both.
		public EntityDefPropertied DefaultMappings(DefaultMappings defaultMappings)
		{
			_defaultMappings = defaultMappings;
			Properties.Properties(nameof(DefaultMappings), defaultMappings?.Properties);
			return this;
		}

		#endregion

		#region DocumentLabel attribute

		// String value stored under the DocumentLabel key.
		[System.ComponentModel.Bindable(true)]
		public string DocumentLabel()
		{
			return Properties.String(nameof(DocumentLabel));
		}

		public EntityDefPropertied DocumentLabel(string documentLabel)
		{
			Properties.String(nameof(DocumentLabel), documentLabel);
			return this;
		}

		#endregion

		#region Navigate attribute

		// Single-object section keyed Navigate.
		EntityDefNavigate _navigate;

		[System.ComponentModel.Bindable(true)]
		public EntityDefNavigate Navigate()
		{
			return _navigate;
		}

		// Replaces the navigation settings in the field and in Properties; null clears both.
		public EntityDefPropertied Navigate(EntityDefNavigate navigate)
		{
			_navigate = navigate;
			Properties.Properties(nameof(Navigate), navigate?.Properties);
			return this;
		}

		#endregion

		#region EntityEvents attribute

		// Entity events are an ordered list in their own collection type, following the lazy-list
		// rules.
		EntityDefEntityEventCollection _entityEvents;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<EntityDefEntityEvent> EntityEvents()
		{
			IOrdered<EntityDefEntityEvent> result = _entityEvents;
			return result ?? OrderedHelper<EntityDefEntityEvent>.Empty;
		}

		// Appends events. A null or empty sequence is ignored.
		public EntityDefPropertied EntityEvents(IEnumerable<EntityDefEntityEvent> entityEvents)
		{
			if (entityEvents != null && entityEvents.Any())
			{
				if (_entityEvents == null)
				{
					_entityEvents = new EntityDefEntityEventCollection(Properties.New(nameof(EntityEvents)));
				}
				_entityEvents.AddRange(entityEvents);
			}
			return this;
		}

		// First add creates the collection under the EntityEvents key.
		public EntityDefPropertied AddEntityEvent(EntityDefEntityEvent entityEvent)
		{
			if (_entityEvents == null)
			{
				_entityEvents = new EntityDefEntityEventCollection(Properties.New(nameof(EntityEvents)));
			}
			_entityEvents.Add(entityEvent);
			return this;
		}

		public EntityDefPropertied RemoveEntityEvent(EntityDefEntityEvent entityEvent)
		{
			_entityEvents?.Remove(entityEvent);
			return this;
		}

		#endregion

		#region Import attribute

		// Single-object section keyed Import.
		EntityDefImport _import;

		[System.ComponentModel.Bindable(true)]
		public EntityDefImport Import()
		{
			return _import;
		}

		// Replaces the import settings in the field and in Properties; null clears both.
		public EntityDefPropertied Import(EntityDefImport import)
		{
			_import = import;
			Properties.Properties(nameof(Import), import?.Properties);
			return this;
		}

		#endregion

		#region AutomationLabel attribute

		// String value stored under the AutomationLabel key.
		[System.ComponentModel.Bindable(true)]
		public string AutomationLabel()
		{
			return Properties.String(nameof(AutomationLabel));
		}

		public EntityDefPropertied AutomationLabel(string automationLabel)
		{
			Properties.String(nameof(AutomationLabel), automationLabel);
			return this;
		}

		#endregion

		#region Cost attribute

		// Single-object section keyed Cost.
		EntityDefCost _cost;

		[System.ComponentModel.Bindable(true)]
		public EntityDefCost Cost()
		{
			return _cost;
		}

		// Replaces the cost settings in the field and in Properties; null clears both.
		public EntityDefPropertied Cost(EntityDefCost cost)
		{
			_cost = cost;
			Properties.Properties(nameof(Cost), cost?.Properties);
			return this;
		}

		#endregion

		#region DataAspects attribute

		// Data aspects are an ordered list in their own collection type, following the lazy-list
		// rules.
		DataAspectCollection _dataAspects;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<DataAspect> DataAspects()
		{
			IOrdered<DataAspect> result = _dataAspects;
			return result ?? OrderedHelper<DataAspect>.Empty;
		}

		// Appends aspects. A null or empty sequence is ignored.
		public EntityDefPropertied DataAspects(IEnumerable<DataAspect> dataAspects)
		{
			if (dataAspects != null && dataAspects.Any())
			{
				if (_dataAspects == null)
				{
					_dataAspects = new DataAspectCollection(Properties.New(nameof(DataAspects)));
				}
				_dataAspects.AddRange(dataAspects);
			}
			return this;
		}

		public EntityDefPropertied AddDataAspect(DataAspect dataAspect)
		{
			if (_dataAspects == null)
			{
				_dataAspects = new DataAspectCollection(Properties.New(nameof(DataAspects)));
			}
			_dataAspects.Add(dataAspect);
			return this;
		}

		public EntityDefPropertied RemoveDataAspect(DataAspect dataAspect)
		{
			_dataAspects?.Remove(dataAspect);
			return this;
		}

		#endregion

		#region Cache attribute

		// Single-object section keyed Cache.
		EntityDefCache _cache;

		[System.ComponentModel.Bindable(true)]
		public EntityDefCache Cache()
		{
			return _cache;
		}

		// Replaces the cache settings in the field and in Properties; null clears both.
		public EntityDefPropertied Cache(EntityDefCache cache)
		{
			_cache = cache;
			Properties.Properties(nameof(Cache), cache?.Properties);
			return this;
		}

		#endregion

		#region ChangeTracking attribute

		// Single-object section keyed ChangeTracking.
		EntityDefChangeTracking _changeTracking;

		[System.ComponentModel.Bindable(true)]
		public EntityDefChangeTracking ChangeTracking()
		{
			return _changeTracking;
		}

		// Replaces the change-tracking settings in the field and in Properties; null clears both.
		public EntityDefPropertied ChangeTracking(EntityDefChangeTracking changeTracking)
		{
			_changeTracking = changeTracking;
			Properties.Properties(nameof(ChangeTracking), changeTracking?.Properties);
			return this;
		}

		#endregion

		#region IsDynamicEntityDef attribute

		// Plain bool flags use BoolOrDefault with false as the fallback and take .Value, so an
		// unset IsDynamicEntityDef reads false. Unlike the BooleanType flags, these have only two
		// states.
		[System.ComponentModel.Bindable(true)]
		public bool IsDynamicEntityDef()
		{
			return Properties.BoolOrDefault(nameof(IsDynamicEntityDef), false).Value;
		}

		// Stores the flag through Properties.Bool, so a later read returns exactly this value.
		public EntityDefPropertied IsDynamicEntityDef(bool isDynamicEntityDef)
		{
			Properties.Bool(nameof(IsDynamicEntityDef), isDynamicEntityDef);
			return this;
		}

		#endregion

		#region IsProtected attribute

		// Same plain bool pattern as IsDynamicEntityDef; unset reads false.
		[System.ComponentModel.Bindable(true)]
		public bool IsProtected()
		{
			return Properties.BoolOrDefault(nameof(IsProtected), false).Value;
		}

		public EntityDefPropertied IsProtected(bool isProtected)
		{
			Properties.Bool(nameof(IsProtected), isProtected);
			return this;
		}

		#endregion

		#region Capablities attribute

		// The member is spelled Capablities, and nameof turns that spelling into the Properties
		// key. Renaming the member would change the stored key, and data saved under the old key
		// would no longer be read back.
		PropertiedCollection<CapabilityPropertied> _capablities;

		[System.ComponentModel.Bindable(true)]
		public IOrdered<CapabilityPropertied> Capablities()
		{
			IOrdered<CapabilityPropertied> result = _capablities;
			return result ?? OrderedHelper<CapabilityPropertied>.Empty;
		}

		// Appends capabilities. A null or empty sequence is ignored.
		public EntityDefPropertied Capablities(IEnumerable<CapabilityPropertied> capablities)
		{
			if (capablities != null && capablities.Any())
			{
				if (_capablities == null)
				{
					_capablities = new PropertiedCollection<CapabilityPropertied>(Properties.New(nameof(Capablities)));
				}
				_capablities.AddRange(capablities);
			}
			return this;
		}

		// First add creates the collection under the Capablities key.
		public EntityDefPropertied AddCapablity(CapabilityPropertied capablity)
		{
			if (_capablities == null)
			{
				_capablities = new PropertiedCollection<CapabilityPropertied>(Properties.New(nameof(Capablities)));
			}
			_capablities.Add(capablity);
			return this;
		}

		public EntityDefPropertied RemoveCapablity(CapabilityPropertied capablity)
		{
			_capablities?.Remove(capablity);
			return this;
		}

		#endregion

		// Rebuilds all 27 section fields from the current Properties, so no field keeps a section
		// object left over from the previous collection. Each field becomes null when its key is
		// missing, and otherwise wraps the stored child. DataFunctions and the cached composite
		// name are not touched, so a composite name built before the Properties changed is still
		// returned afterwards.
		protected override void onPropertiesSet()
		{
			// The base hook runs before any field is rebuilt.
			base.onPropertiesSet();

			// A missing entry maps to null rather than to an empty collection. That keeps the lazy
			// rule: an absent section appears only through a later add, a non-empty bulk set or
			// Prepare. Each ternary looks up the key twice, once for the check and once for the
			// constructor.
			_deactivates = (this.Properties.Properties(nameof(Deactivates)) == null) ? null : new DeactivateCollection(this.Properties.Properties(nameof(Deactivates)));
			_tokens = (this.Properties.Properties(nameof(Tokens)) == null) ? null : new TokenCollection(this.Properties.Properties(nameof(Tokens)));
			_options = (this.Properties.Properties(nameof(Options)) == null) ? null : new OptionCollection(this.Properties.Properties(nameof(Options)));
			// Generic-collection sections use ?. with ToPropertiedCollection. The effect is the
			// same as the ternaries, null stays null, with a single lookup.
			_attributes = Properties.Properties(nameof(Attributes))?.ToPropertiedCollection<EntityDefAttributePropertied> ();
			_parentEntityDefs = Properties.Properties(nameof(ParentEntityDefs))?.ToPropertiedCollection<ParentEntityDefPropertied> ();
			_permissions = Properties.Properties(nameof(Permissions))?.ToPropertiedCollection<PermissionPropertied> ();
			_platformHooks = Properties.Properties(nameof(PlatformHooks))?.ToPropertiedCollection<PlatformHookPropertied> ();
			_entityDefTokens = Properties.Properties(nameof(EntityDefTokens))?.ToPropertiedCollection<EntityDefTokenPropertied> ();
			_invalidationAttributes = Properties.Properties(nameof(InvalidationAttributes))?.ToPropertiedCollection<EntityDefInvalidationPropertied> ();
			_platformScript = Properties.Properties(nameof(PlatformScript))?.ToPropertiedCollection<ScriptSettingsPropertied> ();
			// Single-object sections are rebuilt the same way, so a missing entry leaves their
			// getter returning null.
			_delete = (this.Properties.Properties(nameof(Delete)) == null) ? null : new EntityDelete(this.Properties.Properties(nameof(Delete)));
			_recycleBin = (this.Properties.Properties(nameof(RecycleBin)) == null) ? null : new RecycleBin(this.Properties.Properties(nameof(RecycleBin)));
			_expressions = (this.Properties.Properties(nameof(Expressions)) == null) ? null : new ExpressionCollection(this.Properties.Properties(nameof(Expressions)));
			_copy = (this.Properties.Properties(nameof(Copy)) == null) ? null : new Copy(this.Properties.Properties(nameof(Copy)));
			_behaviors = (this.Properties.Properties(nameof(Behaviors)) == null) ? null : new Behaviors(this.Properties.Properties(nameof(Behaviors)));
			_emailIn = (this.Properties.Properties(nameof(EmailIn)) == null) ? null : new EmailIn(this.Properties.Properties(nameof(EmailIn)));
			_unrestrictedAttributes = (this.Properties.Properties(nameof(UnrestrictedAttributes)) == null) ? null : new UnrestrictedAttributes(this.Properties.Properties(nameof(UnrestrictedAttributes)));
			_labeling = (this.Properties.Properties(nameof(Labeling)) == null) ? null : new EntityDefLabeling(this.Properties.Properties(nameof(Labeling)));
			_defaultMappings = (this.Properties.Properties(nameof(DefaultMappings)) == null) ? null : new DefaultMappings(this.Properties.Properties(nameof(DefaultMappings)));
			_navigate = (this.Properties.Properties(nameof(Navigate)) == null) ? null : new EntityDefNavigate(this.Properties.Properties(nameof(Navigate)));
			_entityEvents = (this.Properties.Properties(nameof(EntityEvents)) == null) ? null : new EntityDefEntityEventCollection(this.Properties.Properties(nameof(EntityEvents)));
			_import = (this.Properties.Properties(nameof(Import)) == null) ? null : new EntityDefImport(this.Properties.Properties(nameof(Import)));
			_cost = (this.Properties.Properties(nameof(Cost)) == null) ? null : new EntityDefCost(this.Properties.Properties(nameof(Cost)));
			_dataAspects = (this.Properties.Properties(nameof(DataAspects)) == null) ? null : new DataAspectCollection(this.Properties.Properties(nameof(DataAspects)));
			_cache = (this.Properties.Properties(nameof(Cache)) == null) ? null : new EntityDefCache(this.Properties.Properties(nameof(Cache)));
			_changeTracking = (this.Properties.Properties(nameof(ChangeTracking)) == null) ? null : new EntityDefChangeTracking(this.Properties.Properties(nameof(ChangeTracking)));
			// Capablities is the last section rebuilt. A new section needs its own line here, or
			// its field keeps whatever it held before the Properties changed.
			_capablities = Properties.Properties(nameof(Capablities))?.ToPropertiedCollection<CapabilityPropertied> ();
		}

		// Creates each missing list collection through Properties.New, the same call the add
		// methods use. After Prepare, every list getter returns the field's collection instead of
		// the shared empty sequence. Only the 14 list sections are created; the 13 single-object
		// sections, the scalars and DataFunctions are left as they are. Existing collections are
		// kept, so a second call changes nothing.
		void alnevan.galnelio.resourcebuilder.IBuild.Prepare()
		{
			// Each check below creates the collection only when the field is still null, so lists
			// already loaded or filled keep their items.
			if (_deactivates == null)
			{
				_deactivates = new DeactivateCollection(Properties.New(nameof(Deactivates)));
			}
			if (_tokens == null)
			{
				_tokens = new TokenCollection(Properties.New(nameof(Tokens)));
			}
			if (_options == null)
			{
				_options = new OptionCollection(Properties.New(nameof(Options)));
			}
			if (_attributes == null)
			{
				_attributes = new PropertiedCollection<EntityDefAttributePropertied>(Properties.New(nameof(Attributes)));
			}
			if (_parentEntityDefs == null)
			{
				_parentEntityDefs = new PropertiedCollection<ParentEntityDefPropertied>(Properties.New(nameof(ParentEntityDefs)));
			}
			if (_permissions == null)
			{
				_permissions = new PropertiedCollection<PermissionPropertied>(Properties.New(nameof(Permissions)));
			}
			if (_platformHooks == null)
			{
				_platformHooks = new PropertiedCollection<PlatformHookPropertied>(Properties.New(nameof(PlatformHooks)));
			}
			if (_entityDefTokens == null)
			{
				_entityDefTokens = new PropertiedCollection<EntityDefTokenPropertied>(Properties.New(nameof(EntityDefTokens)));
			}
			if (_invalidationAttributes == null)
			{
				_invalidationAttributes = new PropertiedCollection<EntityDefInvalidationPropertied>(Properties.New(nameof(InvalidationAttributes)));
			}
			if (_platformScript == null)
			{
				_platformScript = new PropertiedCollection<ScriptSettingsPropertied>(Properties.New(nameof(PlatformScript)));
			}
			// Expressions, entity events and data aspects use their own collection types rather
			// than the generic PropertiedCollection.
			if (_expressions == null)
			{
				_expressions = new ExpressionCollection(Properties.New(nameof(Expressions)));
			}
			if (_entityEvents == null)
			{
				_entityEvents = new EntityDefEntityEventCollection(Properties.New(nameof(EntityEvents)));
			}
			if (_dataAspects == null)
			{
				_dataAspects = new DataAspectCollection(Properties.New(nameof(DataAspects)));
			}
			// Capablities is the last list created here; a new list section needs its own check in
			// this method.
			if (_capablities == null)
			{
				_capablities = new PropertiedCollection<CapabilityPropertied>(Properties.New(nameof(Capablities)));
			}
		}
	}
}
