/*
 * Holds the data of a hub "View" event in a property collection and exposes it through chainable
 * accessors. Getters read either the collection directly or a typed field. Setters and adders
 * write to the collection, keep any typed field in step and return the same instance. Single
 * objects are stored by nesting their own properties under a key, and list-like parts are created
 * lazily on the first add with Properties.New under their key. onPropertiesSet goes the other way
 * and rebuilds the typed fields from whichever keys are present, while view bag items and assuaged
 * conditions also keep lookup dictionaries beside their lists.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.definition.function;
using alnevan.galnelio.hub.validation;
using alnevan.galnelio.hub.location;
using alnevan.galnelio.hub.query.processor;
using alnevan.galnelio.entity;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;

using alnevan.galnelio.app.launch;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.dictionary;

using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.cost;
using alnevan.galnelio.hub.command;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.currency;

namespace alnevan.galnelio.hub.view
{
    /// <summary>
    /// Getters and setters share a name and differ by parameters. The parameterless overload reads,
    /// and the one-argument overload writes and returns this, so calls chain as new
    /// ViewEvent().Action(a).DomainCode(d).
    /// </summary>
    public class ViewEvent : HubEvent<ViewEvent>
    {
        /// <summary>
        /// Keys under which each part is stored in the property collection. The string value, not
        /// the constant's name, is what gets written, so DefaultEntityDataPack is stored as
        /// "DefaultEntityDataPacks" and CostStatusSets as "CostStatusSet". Changing a value means
        /// onPropertiesSet no longer finds data written under the old key.
        /// </summary>
        private static class Names
        {
            public const string ViewEvent = nameof(ViewEvent);
            public const string PartitionId = nameof(PartitionId);
            public const string ViewDef = nameof(ViewDef);
            public const string LookupLists = nameof(LookupLists);
            public const string Action = nameof(Action);
            public const string Validations = nameof(Validations);
            public const string AutoNumberDefaults = nameof(AutoNumberDefaults);
            public const string AttributeEntityDefinitions = nameof(AttributeEntityDefinitions);
            public const string DefaultEntityDataStrings = nameof(DefaultEntityDataStrings);
            public const string DefaultEntityDataPack = "DefaultEntityDataPacks";
            public const string LocalContactEntityDataStrings = nameof(LocalContactEntityDataStrings);
            public const string LocalContactEntityDataPack = nameof(LocalContactEntityDataPack);
            public const string IsReadOnly = nameof(IsReadOnly);
            public const string DomainCode = nameof(DomainCode);
            public const string IsCommandable = nameof(IsCommandable);
            public const string IsReassignDisabled = nameof(IsReassignDisabled);
            public const string ViewSourceAction = nameof(ViewSourceAction);
            public const string LocationData = nameof(LocationData);
            public const string ItemCommandsInfos = nameof(ItemCommandsInfos);
            public const string CostStatusSets = "CostStatusSet";
            public const string EntityDefMetaData = nameof(EntityDefMetaData);
            public const string AppInfos = nameof(AppInfos);
            public const string AutoSequenceInfos = nameof(AutoSequenceInfos);
            public const string ViewBagItems = nameof(ViewBagItems);
            public const string Cost = nameof(Cost);
            public const string Processors = nameof(Processors);
            public const string DependentAutoNumberDefaults = nameof(DependentAutoNumberDefaults);
            public const string WeatherConditionsData = nameof(WeatherConditionsData);
            public const string OverrideCurrency = nameof(OverrideCurrency);
            public const string AssuagedConditions = nameof(AssuagedConditions);
            public const string Functions = nameof(Functions);
            public const string Send = nameof(Send);
            public const string NamedLaunchTargets = nameof(NamedLaunchTargets);
            public const string DynamicEntityDefMetaData = nameof(DynamicEntityDefMetaData);
        }

        /// <summary>
        /// Typed mirrors of stored parts. They stay null until set, added to or found by
        /// onPropertiesSet, and most getters then fall back to an empty sequence or return null.
        /// </summary>
        private ViewDef _viewDef;
        private LookupListCollection _lookupLists;
        private PortableViewInfoCollection _portableViews;
        private ValidationCollection _validations;
        private LocationData _locationData = null;
        private WeatherConditionsData _weatherConditionsData = null;
        private AppInfoCollection _appInfos;
        private PropertiedCollection<AutoNumberDefaults> _autoNumberDefaults;
        private PropertiedCollection<AutoNumberDefaults> _dependentAutoNumberDefaults;
        private PropertiedCollection<ItemCommandsInfo> _itemCommandsInfos;
        private PropertiedCollection<CostStatusSet> _costStatusSets;
        private PropertiedCollection<EntityDefMetaData> _entityDefMetaData;
        private PropertiedCollection<DynamicEntityDefMetaData> _dynamicEntityDefMetaData;
        private PropertiedCollection<AutoSequenceInfo> _autoSequenceInfos;
        private PropertiedCollection<ViewBagItem> _viewBag;
        /// <summary>
        /// Index of _viewBag by its (bag, name) pair. It is created together with _viewBag, so the
        /// two are both null or both set.
        /// </summary>
        private MultiKeyDictionary<string, string, ViewBagItem> _viewBagDictionary;
        private ProcessorCollection _processors;
        private CurrencyDefinition _overrideCurrency;
        private PropertiedCollection<AssuagedCondition> _assuagedConditions;
        /// <summary>
        /// Index of _assuagedConditions by entity id. It is built lazily in initAssuagedConditions,
        /// not in onPropertiesSet.
        /// </summary>
        private MultiValueDictionary<long, AssuagedCondition> _assuagedDictionary;
        private Send _send;
        private Cost _cost;
        private LaunchTargetInfoCollection _namedLaunchTargets;
        private AppSettingInfoCollection _appSettings;
        private FunctionCollection _functions;

        /// <summary>
        /// Fixed name of the event kind, separate from the Names.ViewEvent key passed to the base
        /// constructors.
        /// </summary>
        public override string EventName => "View";

        public ViewDef ViewDef() => _viewDef;

        /// <summary>
        /// Keeps the definition in the field and nests its properties under the ViewDef key. A null
        /// argument clears the field and passes null on to the property collection.
        /// </summary>
        public ViewEvent ViewDef(ViewDef viewDef)
        {
            _viewDef = viewDef;
            Properties.Properties(Names.ViewDef, viewDef?.Properties);
            return this;
        }

        /// <summary>
        /// No field backs this value; it lives only in the property collection.
        /// </summary>
        public string Action() => Properties.String(Names.Action);
        public ViewEvent Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }

        /// <summary>
        /// Returns an empty sequence rather than null when no list has been added or loaded.
        /// </summary>
        public IEnumerable<LookupList> LookupLists() => _lookupLists ?? Enumerable.Empty<LookupList>();
        public ViewEvent LookupList(LookupList lookupList)
        {
            // The nested collection is created on the first add, so nothing is made under the
            // LookupLists key until a list is added.
            if (_lookupLists == null)
            {
                _lookupLists = new LookupListCollection(Properties.New(Names.LookupLists));
            }
            _lookupLists.Add(lookupList);

            return this;
        }

        public ViewEvent PortableView(PortableViewInfo portableView)
        {
            createPortableViews();
            _portableViews.Add(portableView);
            return this;
        }

        public IEnumerable<PortableViewInfo> PortableViews() => _portableViews;

        /// <summary>
        /// Replaces the whole set: existing entries are cleared before the new ones are appended,
        /// so calling it twice leaves only the second sequence.
        /// </summary>
        public ViewEvent PortableViews(IEnumerable<PortableViewInfo> portableViews)
        {
            createPortableViews();
            _portableViews.Clear();
            _portableViews.AddRange(portableViews);
            return this;
        }

        /// <summary>
        /// Used by both portable-view writers. The key is nameof(PortableViews), that is
        /// "PortableViews", and it must match the key read in onPropertiesSet.
        /// </summary>
        private void createPortableViews()
        {
            if (_portableViews == null)
            {
                _portableViews = new PortableViewInfoCollection(Properties.New(nameof(PortableViews)));
            }
        }

        /// <summary>
        /// Adds a function to the view event.
        /// </summary>
        /// <param name="function">The function to add.</param>
        public ViewEvent Function(Function function)
        {
            createFunctions();
            _functions.Add(function);
            return this;
        }

        /// <summary>
        /// Returns the functions associated with the view event.
        /// </summary>
        public IEnumerable<Function> Functions() => _functions ?? Enumerable.Empty<Function>();

        /// <summary>
        /// Sets the functions associated with the view event.
        /// </summary>
        public ViewEvent Functions(IEnumerable<Function> functions) {
            // Clearing before AddRange makes this a replacement, not a merge.
            createFunctions();
            _functions.Clear();
            _functions.AddRange(functions);
            return this;
        }

        /// <summary>
        /// Creates the functions collection if doesn't already exist.
        /// </summary>
        private void createFunctions()
        {
            if (_functions == null)
            {
                // The Functions key here must match the one read back in onPropertiesSet.
                _functions = new FunctionCollection(Properties.New(Names.Functions));
            }
        }

        /// <summary>
        /// Falls back to an empty sequence, so callers can enumerate without a null check.
        /// </summary>
        public IEnumerable<Validation> Validations() => _validations ?? Enumerable.Empty<Validation>();

        public ViewEvent Validation(Validation validation)
        {
            if (_validations == null)
            {
                _validations = new ValidationCollection(Properties.New(Names.Validations));
            }
            _validations.Add(validation);
            return this;
        }

        /// <summary>
        /// Does nothing when no validation has been added or loaded, so it can be called on a fresh
        /// event without creating the collection.
        /// </summary>
        public ViewEvent RemoveValidation(Validation validation)
        {
            if (_validations != null)
            {
                _validations.Remove(validation);
            }
            return this;
        }

        public string DomainCode() => Properties.String(Names.DomainCode);

        public ViewEvent DomainCode(string domainCode)
        {
            Properties.String(Names.DomainCode, domainCode);
            return this;
        }

        public EntityData LocalContactEntityData()
        {
            // The single local contact is stored as a one-element array through a strings/pack key
            // pair, the same scheme used for default entity data. The getter returns the first
            // element, or null when nothing is stored.
            EntityData[] localContactEntityDatas = Properties.EntityDatas(Names.LocalContactEntityDataStrings, Names.LocalContactEntityDataPack);
            return localContactEntityDatas?.FirstOrDefault();
        }

        public ViewEvent LocalContactEntityData(EntityData localContactEntityDatas)
        {
            // Null is passed through as a null array rather than as a one-element array holding
            // null.
            Properties.EntityDatas(Names.LocalContactEntityDataStrings, Names.LocalContactEntityDataPack,
                localContactEntityDatas == null ? null : new[] { localContactEntityDatas });
            return this;
        }

        /// <summary>
        /// Falls back to an empty sequence when nothing is stored under the two keys.
        /// </summary>
        public IEnumerable<EntityData> DefaultEntityDatas() => Properties.EntityDatas(Names.DefaultEntityDataStrings, Names.DefaultEntityDataPack) ?? Enumerable.Empty<EntityData>();

        public ViewEvent DefaultEntityDatas(IEnumerable<EntityData> defaultEntityDatas)
        {
            // ToArray materialises the sequence once before it is stored. A null argument throws
            // ArgumentNullException from ToArray.
            Properties.EntityDatas(Names.DefaultEntityDataStrings, Names.DefaultEntityDataPack, defaultEntityDatas.ToArray());
            return this;
        }

        /// <summary>
        /// Returns a shared empty ordered set when none have been added, so callers need not check
        /// for null.
        /// </summary>
        public IOrdered<AutoNumberDefaults> AutoNumberDefaults() => _autoNumberDefaults ?? OrderedHelper<AutoNumberDefaults>.Empty;

        public ViewEvent AutoNumberDefaults(AutoNumberDefaults defaults)
        {
            if (_autoNumberDefaults == null)
            {
                _autoNumberDefaults = new PropertiedCollection<AutoNumberDefaults>(Properties.New(Names.AutoNumberDefaults));
            }
            _autoNumberDefaults.Add(defaults);
            return this;
        }

        public IOrdered<AutoNumberDefaults> DependentAutoNumberDefaults() => _dependentAutoNumberDefaults ?? OrderedHelper<AutoNumberDefaults>.Empty;

        /// <summary>
        /// Kept under its own key, separate from AutoNumberDefaults, so the two lists never mix.
        /// </summary>
        public ViewEvent DependentAutoNumberDefaults(AutoNumberDefaults defaults)
        {
            if (_dependentAutoNumberDefaults == null)
            {
                _dependentAutoNumberDefaults = new PropertiedCollection<AutoNumberDefaults>(Properties.New(Names.DependentAutoNumberDefaults));
            }
            _dependentAutoNumberDefaults.Add(defaults);
            return this;
        }

        public Send Send() => _send;

        /// <summary>
        /// Like ViewDef, this keeps the object in the field and nests its properties under the Send
        /// key.
        /// </summary>
        public ViewEvent Send(Send send)
        {
            _send = send;
            Properties.Properties(Names.Send, send?.Properties);
            return this;
        }

        /// <summary>
        /// BoolOrDefault with false means an event that never had this flag set reads as not
        /// read-only. The same holds for IsReassignDisabled below.
        /// </summary>
        public bool IsReadOnly() => Properties.BoolOrDefault(Names.IsReadOnly, false).Value;

        public ViewEvent IsReadOnly(bool isReadOnly)
        {
            Properties.Bool(Names.IsReadOnly, isReadOnly);
            return this;
        }

        public bool IsReassignDisabled() => Properties.BoolOrDefault(Names.IsReassignDisabled, false).Value;

        public ViewEvent IsReassignDisabled(bool value)
        {
            Properties.Bool(Names.IsReassignDisabled, value);
            return this;
        }

        /// <summary>
        /// An unset source action reads as "Preview". For example, a new event returns "Preview"
        /// until ViewSourceAction("Edit") is called, and "Edit" afterwards.
        /// </summary>
        public string ViewSourceAction() => Properties.String(Names.ViewSourceAction) ?? "Preview";
        public ViewEvent ViewSourceAction(string value)
        {
            Properties.String(Names.ViewSourceAction, value);
            return this;
        }

        /// <summary>
        /// Unlike the other flags, this one has three states: null when never set, otherwise the
        /// stored true or false. Callers can therefore tell "not specified" apart from false.
        /// </summary>
        public bool? IsCommandable() => Properties.BoolOrDefault(Names.IsCommandable, null);
        public ViewEvent IsCommandable(bool isCommandable)
        {
            Properties.Bool(Names.IsCommandable, isCommandable);
            return this;
        }

        public LocationData LocationData() => _locationData;
        /// <summary>
        /// The field and the LocationData key are updated together, and null clears both.
        /// WeatherConditionsData below follows the same pattern.
        /// </summary>
        public ViewEvent LocationData(LocationData locationData)
        {
            _locationData = locationData;
            Properties.Properties(Names.LocationData, _locationData?.Properties);
            return this;
        }

        public WeatherConditionsData WeatherConditionsData() => _weatherConditionsData;
        public ViewEvent WeatherConditionsData(WeatherConditionsData weatherConditionsData)
        {
            _weatherConditionsData = weatherConditionsData;
            Properties.Properties(Names.WeatherConditionsData, _weatherConditionsData?.Properties);
            return this;
        }

        /// <summary>
        /// The empty fallback reuses the ordered empty instance, which also serves as an
        /// IEnumerable.
        /// </summary>
        public IEnumerable<ItemCommandsInfo> ItemCommandsInfos() => _itemCommandsInfos ?? OrderedHelper<ItemCommandsInfo>.Empty;
        public ViewEvent ItemCommandsInfo(ItemCommandsInfo itemCommandsInfo)
        {
            if (_itemCommandsInfos == null)
            {
                _itemCommandsInfos = new PropertiedCollection<ItemCommandsInfo>(Properties.New(Names.ItemCommandsInfos));
            }
            _itemCommandsInfos.Add(itemCommandsInfo);
            return this;
        }

        public IOrdered<EntityDefMetaData> EntityDefMetaData() => _entityDefMetaData ?? OrderedHelper<EntityDefMetaData>.Empty;
        public ViewEvent EntityDefMetaData(EntityDefMetaData entityDefMetaData)
        {
            if (_entityDefMetaData == null)
            {
                _entityDefMetaData = new PropertiedCollection<EntityDefMetaData>(Properties.New(Names.EntityDefMetaData));
            }
            _entityDefMetaData.Add(entityDefMetaData);
            return this;
        }

        public IOrdered<DynamicEntityDefMetaData> DynamicEntityDefMetaData() => _dynamicEntityDefMetaData ?? OrderedHelper<DynamicEntityDefMetaData>.Empty;
        public ViewEvent DynamicEntityDefMetaData(DynamicEntityDefMetaData dynamicEntityDefMetaData)
        {
            if (_dynamicEntityDefMetaData == null)
            {
                _dynamicEntityDefMetaData = new PropertiedCollection<DynamicEntityDefMetaData>(Properties.New(Names.DynamicEntityDefMetaData));
            }
            _dynamicEntityDefMetaData.Add(dynamicEntityDefMetaData);
            return this;
        }

        /// <summary>
        /// Stored under the key "CostStatusSet", the value of Names.CostStatusSets.
        /// </summary>
        public IOrdered<CostStatusSet> CostStatusSets() => _costStatusSets ?? OrderedHelper<CostStatusSet>.Empty;
        public ViewEvent CostStatusSet(CostStatusSet costStatusSet)
        {
            if (_costStatusSets == null)
            {
                _costStatusSets = new PropertiedCollection<CostStatusSet>(Properties.New(Names.CostStatusSets));
            }
            _costStatusSets.Add(costStatusSet);
            return this;
        }

        /// <summary>
        /// The cast types the ?? expression as IEnumerable&lt;AppInfo&gt;, whichever operand ends
        /// up being returned.
        /// </summary>
        public IEnumerable<AppInfo> AppInfos() => (IEnumerable<AppInfo>)_appInfos ?? OrderedHelper<AppInfo>.Empty;
        public ViewEvent AppInfo(AppInfo appInfo)
        {
            if (_appInfos == null)
            {
                _appInfos = new AppInfoCollection(Properties.New(Names.AppInfos));
            }
            _appInfos.Add(appInfo);
            return this;
        }

        public IEnumerable<AutoSequenceInfo> AutoSequenceInfos() => _autoSequenceInfos ?? OrderedHelper<AutoSequenceInfo>.Empty;
        public ViewEvent AutoSequenceInfo(AutoSequenceInfo autoSequenceInfo)
        {
            if (_autoSequenceInfos == null)
            {
                _autoSequenceInfos = new PropertiedCollection<AutoSequenceInfo>(Properties.New(Names.AutoSequenceInfos));
            }
            _autoSequenceInfos.Add(autoSequenceInfo);
            return this;
        }

        public IEnumerable<ViewBagItem> ViewBagItems() => _viewBag ?? OrderedHelper<ViewBagItem>.Empty;
        /// <summary>
        /// View bag items are unique per (bag, name) pair, and adding an item whose pair is already
        /// present replaces the earlier one. For example, adding ("layout", "title") twice removes
        /// the first item from _viewBag and leaves only the second in both the list and the index.
        /// </summary>
        public ViewEvent ViewBagItem(ViewBagItem propertyBagItem)
        {
            if (_viewBag == null)
            {
                _viewBag = new PropertiedCollection<ViewBagItem>(Properties.New(Names.ViewBagItems));
                _viewBagDictionary = new MultiKeyDictionary<string, string, ViewBagItem>();
            }

            ViewBagItem existingViewBagItem;
            if (_viewBagDictionary.TryGetValue(propertyBagItem.Bag(), propertyBagItem.Name(), out existingViewBagItem))
            {
                // Removing the old item first stops the list from holding two entries for one
                // pair. The index entry is overwritten below.
                _viewBag.Remove(existingViewBagItem);
            }

            _viewBag.Add(propertyBagItem);
            _viewBagDictionary[propertyBagItem.Bag(), propertyBagItem.Name()] = propertyBagItem;
            return this;
        }

        /// <summary>
        /// Looks the pair up in the index only. Returns null when nothing matches or when no view
        /// bag exists yet.
        /// </summary>
        public ViewBagItem ViewBagItem(string bag, string name) {
            ViewBagItem item;
            if (_viewBagDictionary != null && _viewBagDictionary.TryGetValue(bag, name, out item))
                return item;

            return null;
        }


        public Cost Cost() => _cost;

        public ViewEvent Cost(Cost cost)
        {
            // A null cost passes null to the Cost key and clears the field.
            Properties.Properties(Names.Cost, cost?.Properties);
            _cost = cost;
            return this;
        }

        public ViewEvent Processor(Processor processor)
        {
            createProcessors();
            _processors.Add(processor);
            return this;
        }

        /// <summary>
        /// Creates a processor collection instance unless one already exists.
        /// </summary>
        private void createProcessors()
        {
            if (_processors == null) {
                _processors = new ProcessorCollection(Properties.New(Names.Processors));
            }
        }

        /// <summary>
        /// Like RemoveValidation, this is a no-op until processors exist, so it never creates the
        /// collection.
        /// </summary>
        public ViewEvent RemoveProcessor(Processor processor)
        {
            if (_processors != null)
            {
                _processors.Remove(processor);
            }
            return this;
        }

        public IOrdered<Processor> Processors() => _processors ?? OrderedHelper<Processor>.Empty;

        /// <summary>
        /// Filters the processors down to those that also implement IEntityDefMetadataProvider,
        /// keeping collection order. For example, processors [A, B, C] where only B implements the
        /// interface yield [B]. A new list is built on each call, so changing it does not affect
        /// the processors. With no processors, the shared empty set is returned.
        /// </summary>
        public IEnumerable<IEntityDefMetadataProvider> EntityDefMetadataProviders()
        {
            if (_processors != null && _processors.Any())
            {
                var entityDefMetaDatas = new List<IEntityDefMetadataProvider>();
                foreach (var processor in _processors)
                {
                    if (processor is IEntityDefMetadataProvider provider)
                    {
                        entityDefMetaDatas.Add(provider);
                    }
                }
                return entityDefMetaDatas;
            }

            return OrderedHelper<IEntityDefMetadataProvider>.Empty;
        }

        public CurrencyDefinition OverrideCurrency() => _overrideCurrency;

        /// <summary>
        /// The field and the OverrideCurrency key are updated together, and null clears both.
        /// </summary>
        public ViewEvent OverrideCurrency(CurrencyDefinition overrideCurrency)
        {
            _overrideCurrency = overrideCurrency;
            Properties.Properties(Names.OverrideCurrency, _overrideCurrency?.Properties);
            return this;
        }

        public IEnumerable<AssuagedCondition> AssuagedConditions() => _assuagedConditions ?? OrderedHelper<AssuagedCondition>.Empty;

        /// <summary>
        /// Keeps the list and the entity-id index in step, so both include every condition added
        /// here.
        /// </summary>
        public ViewEvent AssuagedCondition(AssuagedCondition assuagedCondition)
        {
            if (_assuagedConditions == null)
            {
                _assuagedConditions = new PropertiedCollection<AssuagedCondition>(Properties.New(Names.AssuagedConditions));
            }

            // The index is built from the list before the new condition is added to it. If the
            // list were added to first, a first-time build would index the new condition and the
            // Add below would index it a second time. Example: the list holds c1 for entity 5;
            // adding c2 for entity 5 builds {5: c1}, then adds c2 to both, giving {5: c1, c2}.
            initAssuagedConditions();

            _assuagedConditions.Add(assuagedCondition);
            _assuagedDictionary.Add(assuagedCondition.EntityId(), assuagedCondition);

            return this;
        }

        /// <summary>
        /// Builds the index on first use, so conditions loaded by onPropertiesSet become searchable
        /// without an explicit add.
        /// </summary>
        public IEnumerable<AssuagedCondition> AssuagedConditionsByEntityId(long entityId)
        {
            initAssuagedConditions();

            return _assuagedDictionary[entityId];
        }

        /// <summary>
        /// Builds the index once. Later calls return immediately while the dictionary exists, and
        /// AssuagedCondition keeps it current for adds from then on.
        /// </summary>
        private void initAssuagedConditions()
        {
            if (_assuagedDictionary != null)
            {
                return;
            }

            _assuagedDictionary = new MultiValueDictionary<long, AssuagedCondition>();
            // AssuagedConditions() yields an empty sequence when no list exists, which leaves an
            // empty index.
            foreach (var condition in AssuagedConditions())
            {
                _assuagedDictionary.Add(condition.EntityId(), condition);
            }
        }

        /// <summary>
        /// Returns the shared empty set until a target is added or loaded.
        /// </summary>
        public IEnumerable<LaunchTargetInfo> NamedLaunchTargets() => _namedLaunchTargets ?? OrderedHelper<LaunchTargetInfo>.Empty;
        public ViewEvent NamedLaunchTarget(LaunchTargetInfo namedLaunchTarget)
        {
            if (_namedLaunchTargets == null)
            {
                _namedLaunchTargets = new LaunchTargetInfoCollection(Properties.New(Names.NamedLaunchTargets));
            }
            _namedLaunchTargets.Add(namedLaunchTarget);
            return this;
        }

        /// <summary>
        /// Stored as strings under "PermittedApps", the nameof of this method. The getter and
        /// setter pass the same key and the same true flag, and these must stay in step.
        /// </summary>
        public IEnumerable<string> PermittedApps() => Properties.Strings(nameof(PermittedApps), true);
        public ViewEvent PermittedApps(IEnumerable<string> permittedApps)
        {
            Properties.Strings(nameof(PermittedApps), permittedApps, true);
            return this;
        }

        public IEnumerable<AppSettingInfo> AppSettings() => _appSettings ?? OrderedHelper<AppSettingInfo>.Empty;
        public ViewEvent AppSetting(AppSettingInfo appSetting)
        {
            if (_appSettings == null)
            {
                // The key nameof(AppSettings), that is "AppSettings", must match the one read in
                // onPropertiesSet.
                _appSettings = new AppSettingInfoCollection(Properties.New(nameof(AppSettings)));
            }
            _appSettings.Add(appSetting);
            return this;
        }

        /// <summary>
        /// Linear search of the metadata list. It returns the first entry whose EntityDef equals
        /// the given name under string equality, or null when none matches or the list is empty.
        /// </summary>
        public EntityDefMetaData GetEntityDefMetaData(string entityDef) {
            return EntityDefMetaData().FirstOrDefault(ed => ed.EntityDef() == entityDef);
        }

        /// <summary>
        /// The first two constructors start a new property collection under the ViewEvent key, and
        /// the second also records the hub path. The third wraps an existing collection as it
        /// stands.
        /// </summary>
        public ViewEvent()
            : base(Names.ViewEvent)
        {
        }

        public ViewEvent(HubPath hubPath)
            : base(Names.ViewEvent, hubPath)
        {
        }

        public ViewEvent(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// A null hub path concatenates as an empty string. An event with no path and action "Open"
        /// is labelled "-Open", while one with a path gives the path's text, a hyphen and the
        /// action.
        /// </summary>
        public override string GetEventLabel() => HubPath()?.ToString() + "-" + Action();

        /// <summary>
        /// Rebuilds the typed fields from the stored properties after the base class has done its
        /// own work. A part is rebuilt only when its key is present, and a missing key leaves the
        /// field as it was. Keys must match the ones used by the setters and adders above.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var viewDefCollection = Properties.Properties(Names.ViewDef);
            if (viewDefCollection != null)
            {
                _viewDef = new ViewDef(viewDefCollection);
            }

            var lookupListsCollection = Properties.Properties(Names.LookupLists);
            if (lookupListsCollection != null)
            {
                _lookupLists = new LookupListCollection(lookupListsCollection);
            }

            // Read with nameof(PortableViews) to match createPortableViews, not with a Names
            // constant.
            var portableViewsCollection = Properties.Properties(nameof(PortableViews));
            if (portableViewsCollection != null)
            {
                _portableViews = new PortableViewInfoCollection(portableViewsCollection);
            }

            var functionsCollection = Properties.Properties(Names.Functions);
            if (functionsCollection != null)
            {
                _functions = new FunctionCollection(functionsCollection);
            }

            var validationCollection = Properties.Properties(Names.Validations);
            if (validationCollection != null)
            {
                _validations = new ValidationCollection(validationCollection);
            }

            var locationDataCollection = Properties.Properties(Names.LocationData);
            if (locationDataCollection != null)
            {
                _locationData = new LocationData(locationDataCollection);
            }

            var weatherConditionsDataCollection = Properties.Properties(Names.WeatherConditionsData);
            if (weatherConditionsDataCollection != null)
            {
                _weatherConditionsData = new WeatherConditionsData(weatherConditionsDataCollection);
            }

            var autoNumberDefaults = Properties.Properties(Names.AutoNumberDefaults);
            if (autoNumberDefaults != null)
            {
                _autoNumberDefaults = new PropertiedCollection<AutoNumberDefaults>(autoNumberDefaults);
            }

            var dependentAutoNumberDefaults = Properties.Properties(Names.DependentAutoNumberDefaults);
            if (dependentAutoNumberDefaults != null)
            {
                _dependentAutoNumberDefaults = new PropertiedCollection<AutoNumberDefaults>(dependentAutoNumberDefaults);
            }

            var itemCommandsInfos = Properties.Properties(Names.ItemCommandsInfos);
            if (itemCommandsInfos != null)
            {
                _itemCommandsInfos = new PropertiedCollection<ItemCommandsInfo>(itemCommandsInfos);
            }

            var costStatusSetCollection = Properties.Properties(Names.CostStatusSets);
            if (costStatusSetCollection != null)
            {
                _costStatusSets = new PropertiedCollection<CostStatusSet>(costStatusSetCollection);
            }

            PropertyCollection sendCollection = Properties.Properties(Names.Send);
            if (sendCollection != null)
            {
                _send = new Send(sendCollection);
            }

            var entityDefMetaDataCollection = Properties.Properties(Names.EntityDefMetaData);
            if (entityDefMetaDataCollection != null)
            {
                _entityDefMetaData = new PropertiedCollection<EntityDefMetaData>(entityDefMetaDataCollection);
            }

            var dynamicEntityDefMetaDataCollection = Properties.Properties(Names.DynamicEntityDefMetaData);
            if (dynamicEntityDefMetaDataCollection != null)
            {
                _dynamicEntityDefMetaData = new PropertiedCollection<DynamicEntityDefMetaData>(dynamicEntityDefMetaDataCollection);
            }

            var appInfosCollection = Properties.Properties(Names.AppInfos);
            if (appInfosCollection != null)
            {
                _appInfos = new AppInfoCollection(appInfosCollection);
            }

            var autoSequenceInfosCollection = Properties.Properties(Names.AutoSequenceInfos);
            if (autoSequenceInfosCollection != null)
            {
                _autoSequenceInfos = new PropertiedCollection<AutoSequenceInfo>(autoSequenceInfosCollection);
            }

            var costCollection = Properties.Properties(Names.Cost);
            if (costCollection != null)
            {
                _cost = new Cost(costCollection);
            }

            var processors = Properties.Properties(Names.Processors);
            if (processors != null)
            {
                _processors = new ProcessorCollection(processors);
            }

            var overrideCurrencyCollection = Properties.Properties(Names.OverrideCurrency);
            if (overrideCurrencyCollection != null) {
                _overrideCurrency = new CurrencyDefinition(overrideCurrencyCollection);
            }

            // Only the list is rebuilt here. Its entity-id index is built later by
            // initAssuagedConditions, on the first lookup or add.
            var assuagedConditions = Properties.Properties(Names.AssuagedConditions);
            if (assuagedConditions != null)
            {
                _assuagedConditions = new PropertiedCollection<AssuagedCondition>(assuagedConditions);
            }

            var namedLaunchTargets = Properties.Properties(Names.NamedLaunchTargets);
            if (namedLaunchTargets != null)
            {
                _namedLaunchTargets = new LaunchTargetInfoCollection(namedLaunchTargets);
            }

            var appSettingInfosCollection = Properties.Properties(nameof(AppSettings));
            if (appSettingInfosCollection != null)
            {
                _appSettings = new AppSettingInfoCollection(appSettingInfosCollection);
            }

            // Unlike the assuaged conditions, the view bag index is rebuilt here, eagerly.
            var viewPropertiesCollection = Properties.Properties(Names.ViewBagItems);
            if (viewPropertiesCollection != null)
            {
                _viewBag = new PropertiedCollection<ViewBagItem>(viewPropertiesCollection);
                _viewBagDictionary = new MultiKeyDictionary<string, string, ViewBagItem>();
                foreach (var propertyBagItem in _viewBag)
                {
                    // Stored items with an empty or null bag or name stay in the list but are left
                    // out of the index, so ViewBagItem(bag, name) cannot find them. If two stored
                    // items share a pair, the later one wins in the index while both remain in the
                    // list.
                    if (!string.IsNullOrEmpty(propertyBagItem.Bag()) && !string.IsNullOrEmpty(propertyBagItem.Name()))
                    {
                        _viewBagDictionary[propertyBagItem.Bag(), propertyBagItem.Name()] = propertyBagItem;
                    }
                }
            }
        }
    }
}
