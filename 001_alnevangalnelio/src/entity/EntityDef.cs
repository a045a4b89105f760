/*
 * Holds the definition of one kind of entity. It keeps scalar settings such as labels, flags,
 * storage type and owning app name, plus lists and property-backed sections for attributes,
 * parents, permissions, hooks, tokens, deletion, copying, events, caching and more. Almost every
 * member is a plain get/set pair over a private field or an auto-property, so the class carries
 * little behavior of its own. The parameterless constructor makes the attribute list and every
 * List-typed member empty rather than null, while the other sections start unset. The copy
 * constructor rebuilds lists item by item and sections from cloned property collections, and
 * GetCompositeName caches a name built from AppName and Name on its first call.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity.aspect;
using alnevan.galnelio.entity.cache;
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.copy;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.EmailIn;
using alnevan.galnelio.hub.definition.UnrestrictedAttributes;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.mapping;
using alnevan.galnelio.hub.query.datafunction;
using alnevan.galnelio.hook;
using alnevan.galnelio.loader;
using alnevan.galnelio.option;
using alnevan.galnelio.permission;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using alnevan.galnelio.script;
using alnevan.galnelio.app;

namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Loader names EntityDefLoader for this type, and Bindable(true) from System.ComponentModel
    /// marks the class as bindable for data binding.
    /// </summary>
    [Loader(typeof(EntityDefLoader))]
    [Bindable(true)]
    public class EntityDef : AppResourceBase
    {
        /// <summary>
        /// Backs Deactivates; the copy constructor gives the copy a new DeactivateCollection over a
        /// clone of the source's properties.
        /// </summary>
        private DeactivateCollection _deactivateCollection;
        /// <summary>
        /// Backs DataFunctions; copies are built through CreateDataFunctions rather than by sharing
        /// this instance.
        /// </summary>
        private ExtendableCollection<DataFunction> _dataFunctionCollection;
        private TokenCollection _tokenCollection;
        /// <summary>
        /// Cache for GetCompositeName. It is only assigned there and never cleared, so it keeps the
        /// first computed value for the life of the instance. The copy constructor does not carry
        /// it over, so each copy computes its own on first use.
        /// </summary>
        private string _fqEntityDefName;
        private OptionCollection _options;
        private EntityDefAttributeList _attributes;
        private string _defaultEntityActionList;
        private string _defaultReport;
        private string _description;
        private EntityType _entityType;
        /// <summary>
        /// These BooleanType flags are copied one by one in the copy constructor. Of all the flags,
        /// only OwnerDeleteDeactivatesOwnerChildren gets a starting value, True, from the
        /// parameterless constructor.
        /// </summary>
        private BooleanType _isAttachable;
        private BooleanType _isBrowsable;
        private BooleanType _isMultiOwner;
        private BooleanType _isConfigurable;
        private BooleanType _isReportable;
        private BooleanType _isSearchable;
        private BooleanType _isSparse;
        private string _label;
        private string _labelAbbv;
        private string _labelAbbvPlural;
        private string _labelPlural;
        private BooleanType _ownerDeleteDeactivatesLinks;
        private BooleanType _deleteDeactivatesLinks;
        private BooleanType _ownerDeleteDeactivatesOwnerChildren;
        /// <summary>
        /// Combined with Name in GetCompositeName. Once that method has run, changing AppName no
        /// longer changes the composite name it returns.
        /// </summary>
        private string _appName;
        /// <summary>
        /// Not among the values the copy constructor assigns.
        /// </summary>
        private string _appLabel;
        private List<ParentEntityDef> _parentEntityDefs;
        private List<Permission> _permissions;
        private ScriptSettings _platformScript;
        private List<PlatformHook> _platformHooks;
        private EntityStorageType _storageType;
        private List<EntityDefToken> _entityDefTokens;
        /// <summary>
        /// Backs the Invalidations property despite the differing name.
        /// </summary>
        private List<EntityDefInvalidation> _invalidationAttributes;
        private EntityDelete _delete;
        private RecycleBin _recycleBin;
        private ExpressionCollection _expressions;
        private Copy _copy;
        private Behaviors _behaviors;
        private EmailIn _emailin;
        /// <summary>
        /// Backs UnrestrictedAttributes. It has no underscore prefix, unlike the other fields.
        /// </summary>
        private UnrestrictedAttributes unrestrictedAttributes;
        private EntityDefLabeling _labeling;
        private DefaultMappings _defaultMappings;
        private EntityDefNavigate _navigate;
        private EntityDefEntityEventCollection _entityEvents;
/// <summary>
/// A public static field rather than a constant, so one value is shared by every instance and can
/// be reassigned at runtime.
/// </summary>
public static String ExchangeEntityDefSuffix = "Exchange";
        /// <summary>
        /// Auto-property copied as-is by the copy constructor.
        /// </summary>
        public bool IsDynamicEntityDef { get; set; }
        public DeactivateCollection Deactivates
        {
            get => _deactivateCollection;
            set => _deactivateCollection = value;
        }

        public ExtendableCollection<DataFunction> DataFunctions
        {
            get => _dataFunctionCollection;
            set => _dataFunctionCollection = value;
        }

        public TokenCollection Tokens
        {
            get => _tokenCollection;
            set => _tokenCollection = value;
        }

        /// <summary>
        /// Lists start empty so callers can add to them without null checks. Property-backed
        /// sections such as Options, Delete or Cache stay null until set.
        /// </summary>
        public EntityDef() :
            base()
        {
            this.Attributes = new EntityDefAttributeList();
            this.ParentEntityDefs = new List<ParentEntityDef>();
            this.Permissions = new List<Permission>();
            this.PlatformHooks = new List<PlatformHook>();
            this.EntityDefTokens = new List<EntityDefToken>();
            this.Invalidations = new List<EntityDefInvalidation>();
            // The source's value replaces this in copies, because the copy constructor assigns
            // every flag from the source.
            this.OwnerDeleteDeactivatesOwnerChildren = BooleanType.True;
        }

        /// <summary>
        /// Runs the base copy first, then assigns the scalar values, then rebuilds lists and
        /// sections. A section that is null on the source stays null on the copy. Lists never do,
        /// because they are created before their null checks.
        /// </summary>
        public EntityDef(EntityDef entityDef) : base(entityDef)
        {
            this.DefaultEntityActionList = entityDef.DefaultEntityActionList;
            this.DefaultReport = entityDef.DefaultReport;
            this.Description = entityDef.Description;
            this.StorageType = entityDef.StorageType;
            this.EntityType = entityDef.EntityType;
            this.IsAttachable = entityDef.IsAttachable;
            this.IsBrowsable = entityDef.IsBrowsable;
            this.IsConfigurable = entityDef.IsConfigurable;
            this.IsReportable = entityDef.IsReportable;
            this.IsSearchable = entityDef.IsSearchable;
            this.IsSparse = entityDef.IsSparse;
            this.IsMultiOwner = entityDef.IsMultiOwner;
            this.Label = entityDef.Label;
            this.LabelAbbv = entityDef.LabelAbbv;
            this.LabelAbbvPlural = entityDef.LabelAbbvPlural;
            this.LabelPlural = entityDef.LabelPlural;
            // The source's reference is assigned first. When the source has this section, the step
            // further down replaces it with a new UnrestrictedAttributes over cloned properties.
            // When the source has none, this assignment already leaves null.
            this.UnrestrictedAttributes = entityDef.UnrestrictedAttributes;
            this.OwnerDeleteDeactivatesLinks = entityDef.OwnerDeleteDeactivatesLinks;
            this.OwnerDeleteDeactivatesOwnerChildren = entityDef.OwnerDeleteDeactivatesOwnerChildren;
            this.DeleteDeactivatesLinks = entityDef.DeleteDeactivatesLinks;
            this.AppName = entityDef.AppName;
            this.DocumentLabel = entityDef.DocumentLabel;
            this.AutomationLabel = entityDef.AutomationLabel;
            this.IsDynamicEntityDef = entityDef.IsDynamicEntityDef;
            // Built from the source's Properties as passed, without the Clone call the later
            // sections use. Whether the two instances end up sharing options depends on the
            // OptionCollection constructor.
            if (entityDef.Options != null)
                this.Options = new OptionCollection(entityDef.Options.Properties);
            // Each attribute goes through the EntityDefAttribute copy constructor, so the new list
            // holds new item objects rather than the source's.
            this.Attributes = new EntityDefAttributeList();
            if (entityDef.Attributes != null)
                foreach (EntityDefAttribute entityDefAttribute in entityDef.Attributes)
                    this.Attributes.Add(new EntityDefAttribute(entityDefAttribute));
            // The same pattern as the attribute list: a new list, then a copy constructor per
            // element.
            this.ParentEntityDefs = new List<ParentEntityDef>();
            if (entityDef.ParentEntityDefs != null)
                foreach (ParentEntityDef parentEntityDef in entityDef.ParentEntityDefs)
                    this.ParentEntityDefs.Add(new ParentEntityDef(parentEntityDef));
            this.Permissions = new List<Permission>();
            if (entityDef.Permissions != null)
                foreach (Permission permission in entityDef.Permissions)
                    this.Permissions.Add(new Permission(permission));
            // Copied through the ScriptSettings copy constructor; a null source script leaves this
            // unset.
            if (entityDef.PlatformScript != null)
                this.PlatformScript = new ScriptSettings(entityDef.PlatformScript);
            this.PlatformHooks = new List<PlatformHook>();
            if (entityDef.PlatformHooks != null)
                foreach (PlatformHook platformHook in entityDef.PlatformHooks)
                    this.PlatformHooks.Add(new PlatformHook(platformHook));
            this.EntityDefTokens = new List<EntityDefToken>();
            if (entityDef.EntityDefTokens != null)
                foreach (EntityDefToken entityDefToken in entityDef.EntityDefTokens)
                    this.EntityDefTokens.Add(new EntityDefToken(entityDefToken));
            this.Invalidations = new List<EntityDefInvalidation>();
            // Only Name and Suppress are carried onto each fresh EntityDefInvalidation. No copy
            // constructor is called here.
            if (entityDef.Invalidations != null)
                foreach (EntityDefInvalidation invalidationAttribute in entityDef.Invalidations)
                    this.Invalidations.Add(new EntityDefInvalidation()
                    {
                        Name = invalidationAttribute.Name,
                        Suppress = invalidationAttribute.Suppress
                    });
            // From here on, each section is rebuilt only when the source has one. Its constructor
            // gets a clone of the source's property collection rather than the collection itself,
            // so adding or removing entries on the copy leaves the source's collection unchanged.
            if (entityDef.Delete != null)
                this.Delete = new EntityDelete(entityDef.Delete.Properties.Clone());
            if (entityDef.RecycleBin != null)
                this.RecycleBin = new RecycleBin(entityDef.RecycleBin.Properties.Clone());
            if (entityDef.Expressions != null)
                this.Expressions = new ExpressionCollection(entityDef.Expressions.Properties.Clone());
            if (entityDef.Copy != null)
                this.Copy = new Copy(entityDef.Copy.Properties.Clone());
            if (entityDef.Behaviors != null)
                this.Behaviors = new Behaviors(entityDef.Behaviors.Properties.Clone());
            if (entityDef.EmailIn != null)
                this.EmailIn = new EmailIn(entityDef.EmailIn.Properties.Clone());
            if (entityDef.UnrestrictedAttributes != null)
                this.UnrestrictedAttributes = new UnrestrictedAttributes(entityDef.UnrestrictedAttributes.Properties.Clone());
            if (entityDef.Labeling != null)
                this.Labeling = new EntityDefLabeling(entityDef.Labeling.Properties.Clone());
            if (entityDef.Navigate != null)
                this.Navigate = new EntityDefNavigate(entityDef.Navigate.Properties.Clone());
            // Import is an auto-property, but it follows the same clone-and-rebuild rule as the
            // field-backed sections.
            if (entityDef.Import != null)
                Import = new EntityDefImport(entityDef.Import.Properties.Clone());
            if (entityDef.DefaultMappings != null)
                this.DefaultMappings = new DefaultMappings(entityDef.DefaultMappings.Properties.Clone());
            if (entityDef.Deactivates != null)
                this.Deactivates = new DeactivateCollection(entityDef.Deactivates.Properties.Clone());
            if (entityDef.Cost != null)
                this.Cost = new EntityDefCost(entityDef.Cost.Properties.Clone());
            if (entityDef.DataAspects != null)
                this.DataAspects = new DataAspectCollection(entityDef.DataAspects.Properties.Clone());
            // CreateDataFunctions performs the clone itself, so the source's Properties are passed
            // without Clone here.
            if (entityDef.DataFunctions != null)
                this.DataFunctions = CreateDataFunctions(entityDef.DataFunctions.Properties);
            if (entityDef.EntityEvents != null)
               this.EntityEvents = new EntityDefEntityEventCollection(entityDef.EntityEvents.Properties.Clone());
            if (entityDef.Cache != null)
                this.Cache = new EntityDefCache(entityDef.Cache.Properties.Clone());
            if (entityDef.Tokens != null)
                this.Tokens = new TokenCollection(entityDef.Tokens.Properties.Clone());
            // ChangeTracking is rebuilt last. Any section added to the class needs a matching step
            // here, or copies will leave it null.
            if (entityDef.ChangeTracking != null)
              this.ChangeTracking = new EntityDefChangeTracking(entityDef.ChangeTracking.Properties.Clone());
        }

        /// <summary>
        /// Wraps a clone of the given properties in a new ExtendableCollection. It passes
        /// DataFunctionCollection.CreateDataFunction as a delegate alongside the clone. The
        /// argument must not be null, since Clone is called on it directly.
        /// </summary>
        public static ExtendableCollection<DataFunction> CreateDataFunctions(PropertyCollection properties)
        {
            return new ExtendableCollection<DataFunction>(properties.Clone(), DataFunctionCollection.CreateDataFunction);
        }

        /// <summary>
        /// Computes the name lazily with ObjectNameHelper.CreateCompositeObjectName and keeps it in
        /// _fqEntityDefName. For example, if the first call happens while AppName is one value,
        /// setting AppName to another later still returns the first result. If the helper returns
        /// null, the cache stays empty and the next call computes again.
        /// </summary>
        public string GetCompositeName()
        {
            if (_fqEntityDefName == null)
                _fqEntityDefName = ObjectNameHelper.CreateCompositeObjectName(AppName, this.Name);
            return _fqEntityDefName;
        }

        public OptionCollection Options
        {
            get => _options;
            set => _options = value;
        }

        /// <summary>
        /// Bindable(true) marks this property for data binding. After either constructor it holds a
        /// list, though the setter accepts null.
        /// </summary>
        [Bindable(true)]
        public EntityDefAttributeList Attributes
        {
            get => _attributes;
            set => _attributes = value;
        }

        public string DefaultEntityActionList
        {
            get => _defaultEntityActionList;
            set => _defaultEntityActionList = value;
        }

        public string DefaultReport
        {
            get => _defaultReport;
            set => _defaultReport = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// Copied by plain assignment in the copy constructor, like the other scalar settings.
        /// </summary>
        public EntityType EntityType
        {
            get => _entityType;
            set => _entityType = value;
        }

        public BooleanType IsAttachable
        {
            get => _isAttachable;
            set => _isAttachable = value;
        }

        public BooleanType IsBrowsable
        {
            get => _isBrowsable;
            set => _isBrowsable = value;
        }
        public BooleanType IsMultiOwner
        {
            get => _isMultiOwner;
            set => _isMultiOwner = value;
        }

        public BooleanType IsConfigurable
        {
            get => _isConfigurable;
            set => _isConfigurable = value;
        }
        public BooleanType IsReportable
        {
            get => _isReportable;
            set => _isReportable = value;
        }
        public BooleanType IsSearchable
        {
            get => _isSearchable;
            set => _isSearchable = value;
        }
        public BooleanType IsSparse
        {
            get => _isSparse;
            set => _isSparse = value;
        }

        public string Label
        {
            get => _label;
            set => _label = value;
        }

        public string LabelAbbv
        {
            get => _labelAbbv;
            set => _labelAbbv = value;
        }

        public string LabelAbbvPlural
        {
            get => _labelAbbvPlural;
            set => _labelAbbvPlural = value;
        }

        public string LabelPlural
        {
            get => _labelPlural;
            set => _labelPlural = value;
        }

        /// <summary>
        /// This flag, DeleteDeactivatesLinks and OwnerDeleteDeactivatesOwnerChildren are all copied
        /// from the source. Only the last one starts as True in a new instance.
        /// </summary>
        public BooleanType OwnerDeleteDeactivatesLinks
        {
            get => _ownerDeleteDeactivatesLinks;
            set => _ownerDeleteDeactivatesLinks = value;
        }

        public BooleanType DeleteDeactivatesLinks
        {
            get => _deleteDeactivatesLinks;
            set => _deleteDeactivatesLinks = value;
        }

        public BooleanType OwnerDeleteDeactivatesOwnerChildren
        {
            get => _ownerDeleteDeactivatesOwnerChildren;
            set => _ownerDeleteDeactivatesOwnerChildren = value;
        }

        public string AppName
        {
            get => _appName;
            set => _appName = value;
        }

        public string AppLabel
        {
            get => _appLabel;
            set => _appLabel = value;
        }

        /// <summary>
        /// Non-null after either constructor unless a caller assigns null. The copy constructor
        /// reads this from the source with a null check before copying elements.
        /// </summary>
        public List<ParentEntityDef> ParentEntityDefs
        {
            get => _parentEntityDefs;
            set => _parentEntityDefs = value;
        }

        public List<Permission> Permissions
        {
            get => _permissions;
            set => _permissions = value;
        }

        /// <summary>
        /// Unlike the lists, this starts null in a new instance and is set in a copy only when the
        /// source has one.
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get => _platformScript;
            set => _platformScript = value;
        }

        /// <summary>
        /// Each hook is copied through the PlatformHook copy constructor when the definition is
        /// copied.
        /// </summary>
        public List<PlatformHook> PlatformHooks
        {
            get => _platformHooks;
            set => _platformHooks = value;
        }

        public EntityStorageType StorageType
        {
            get => _storageType;
            set => _storageType = value;
        }

        public List<EntityDefToken> EntityDefTokens
        {
            get => _entityDefTokens;
            set => _entityDefTokens = value;
        }

        /// <summary>
        /// Items copied from another definition keep only Name and Suppress.
        /// </summary>
        public List<EntityDefInvalidation> Invalidations
        {
            get => _invalidationAttributes;
            set => _invalidationAttributes = value;
        }

        public EntityDelete Delete
        {
            get => _delete;
            set => _delete = value;
        }

        /// <summary>
        /// The copy constructor rebuilds this, like Delete, Expressions and Copy, from a clone of
        /// the source's properties.
        /// </summary>
        public RecycleBin RecycleBin
        {
            get => _recycleBin;
            set => _recycleBin = value;
        }

        public ExpressionCollection Expressions
        {
            get => _expressions;
            set => _expressions = value;
        }
        public Copy Copy
        {
            get => _copy;
            set => _copy = value;
        }

        public Behaviors Behaviors
        {
            get => _behaviors;
            set => _behaviors = value;
        }

        public EmailIn EmailIn
        {
            get => _emailin;
            set => _emailin = value;
        }

        /// <summary>
        /// The copy constructor assigns this twice: first by reference, then with a rebuilt
        /// instance when the source has one.
        /// </summary>
        public UnrestrictedAttributes UnrestrictedAttributes
        {
            get => unrestrictedAttributes;
            set => unrestrictedAttributes = value;
        }

        public EntityDefLabeling Labeling
        {
            get => _labeling;
            set => _labeling = value;
        }

        public DefaultMappings DefaultMappings
        {
            get => _defaultMappings;
            set => _defaultMappings = value;
        }

        /// <summary>
        /// Auto-property copied by plain assignment in the copy constructor, as AutomationLabel is.
        /// </summary>
        public string DocumentLabel { get; set; }

        public EntityDefNavigate Navigate
        {
            get => _navigate;
            set => _navigate = value;
        }

        public EntityDefEntityEventCollection EntityEvents
        {
            get => _entityEvents;
            set => _entityEvents = value;
        }

        /// <summary>
        /// Null in a new instance. A copy holds a new EntityDefImport over cloned properties.
        /// </summary>
        public EntityDefImport Import { get; set; }

        public string AutomationLabel { get; set; }

        /// <summary>
        /// Cost, DataAspects, Cache and ChangeTracking are auto-properties that start null and are
        /// rebuilt from cloned properties when copied.
        /// </summary>
        public EntityDefCost Cost { get; set; }

        public DataAspectCollection DataAspects { get; set; }

        public EntityDefCache Cache { get; set; }

        /// <summary>
        /// Rebuilt by the final step of the copy constructor.
        /// </summary>
        public EntityDefChangeTracking ChangeTracking { get; set; }
    }
}
