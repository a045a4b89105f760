/*
 * Holds the settings for a log as a fluent wrapper over a property collection: scalar settings are
 * read and written straight to Properties under fixed keys, while nested parts such as field defs,
 * sorts, conditions, groupings, indicators, partition, processors and query are also kept as typed
 * fields. Adders build their collection over Properties.New under the part's key, and object
 * setters write the part's own properties under its key. onPropertiesSet rebuilds the typed fields
 * from whatever nested collections the store holds. List getters either create their collection on
 * first read or return a shared empty list, and IBuild.Prepare creates four of them up front. Key
 * strings must match between setters, lazy creators and onPropertiesSet, or stored parts are not
 * found again.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.log;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.hub.query.processor;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.hub.condition;
using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;

namespace alnevan.galnelio.hub
{
    /// <summary>
    /// Log Info are the parameters that control what displays
    /// in a log and how it displays.
    /// </summary>
    public class LogInfo : Propertied, IBuild
    {
        /// <summary>
        /// Keys under which each value is stored in Properties; onPropertiesSet reads the nested
        /// parts back by these same keys, so renaming one leaves values stored under the old key
        /// unread.
        /// </summary>
        static class Names
        {
            public const string LogInfo = "LogInfo";
            public const string Name = "Name";

            public const string LogDefCondition = "LogDefCondition";
            public const string Condition = "Condition";
            public const string FieldDefs = "FieldDefs";
            public const string DynamicFieldDefs = "DynamicFieldDefs";
            public const string Explicits = "Explicits";
            public const string Sorts = "Sorts";
            public const string Label = "Label";
            public const string ScopedLabel = "ScopedLabel";
            public const string Id = "Id";
            public const string PartitionId = "PartitionId";
            public const string DomainContactEntityId = "DomainContactEntityId";
            public const string Source = "Source";
            public const string ShowPrinting = "ShowPrinting";
            public const string ShowCharting = "ShowCharting";
            public const string ShowSearch = "ShowSearch";
            public const string ShowSettingsConfig = "ShowSettingsConfig";
            public const string Groupings = "Groupings";
            public const string Partition = "Partition";
            public const string Type = "Type";
            public const string FormName = "FormName";
            public const string Processors = "Processors";
            public const string Query = "Query";
            public const string SelectionMode = "SelectionMode";
            public const string IndentMultiplier = "IndentMultiplier";
        }

        // Source definitions
        public enum SourceType
        {
            /// <summary>
            /// Definition is the value Source() returns when no Source key is stored.
            /// </summary>
            Definition,
            User
        }


        /// <summary>
        /// Typed views of nested property collections; each stays null until an adder, a lazy
        /// creator or onPropertiesSet builds it, and the getters treat null as an empty list or no
        /// value.
        /// </summary>
        private ConditionCollection _conditions;
        private ConditionCollection _logDefConditions;
        private FieldDefCollection _fieldDefs;
        private FieldDefCollection _dynamicFieldDefs;
        private ExplicitCollection _explicits;
        private SortCollection _sorts;
        private GroupingCollection _groupings;
        /// <summary>
        /// Indicators has no Names constant; the literal "Indicators" key is repeated in
        /// createIndicators and onPropertiesSet and must stay identical in both.
        /// </summary>
        private PropertiedCollection<LogIndicator> _indicators;
        private Partition _partition;
        private ProcessorCollection _processors;
        private Query _query;
        private ThumbnailLayout _thumbnailLayout;

        /// <summary>
        /// Returns false when no CanLock value is stored; this key and IsLocked are literals, not
        /// Names constants.
        /// </summary>
        public bool CanLock()
        {
            return Properties.BoolOrDefault("CanLock", false).Value;
        }

        public LogInfo CanLock(bool? canLock)
        {
            Properties.Bool("CanLock", canLock);
            return this;
        }

        /// <summary>
        /// Returns null when no creator id is stored, since LongOrDefault is called without a
        /// default.
        /// </summary>
        public long? CreatedById()
        {
            return Properties.LongOrDefault("CreatedById");
        }

        public LogInfo CreatedById(long? id)
        {
            Properties.Long("CreatedById", id);
            return this;
        }

        public string CreatedByLabel()
        {
            return Properties.String("CreatedByLabel");
        }

        public LogInfo CreatedByLabel(string label)
        {
            Properties.String("CreatedByLabel", label);
            return this;
        }

        /// <summary>
        /// Builds the collection over Properties.New(FieldDefs) on first read, so callers always
        /// receive a non-null collection they can add to directly.
        /// </summary>
        public FieldDefCollection FieldDefs()
        {
            if (_fieldDefs == null)
        _fieldDefs = new FieldDefCollection(Properties.New(Names.FieldDefs));
            return _fieldDefs;
        }

        /// <summary>
        /// Shares the lazy creation with FieldDefs(), so adding first and reading later, or the
        /// reverse, yields the same collection instance.
        /// </summary>
        public LogInfo FieldDef(FieldDef fieldDef)
        {
            if (_fieldDefs == null)
        _fieldDefs = new FieldDefCollection(Properties.New(Names.FieldDefs));
            _fieldDefs.Add(fieldDef);
            return this;
        }


        /// <summary>
        /// Kept apart from FieldDefs under its own key, with the same create-on-first-read pattern.
        /// </summary>
        public FieldDefCollection DynamicFieldDefs()
        {
            if (_dynamicFieldDefs == null)
        _dynamicFieldDefs = new FieldDefCollection(Properties.New(Names.DynamicFieldDefs));
            return _dynamicFieldDefs;
        }

        public LogInfo DynamicFieldDef(FieldDef fieldDef)
        {
            if (_dynamicFieldDefs == null)
        _dynamicFieldDefs = new FieldDefCollection(Properties.New(Names.DynamicFieldDefs));
            _dynamicFieldDefs.Add(fieldDef);
            return this;
        }

        public ExplicitCollection Explicits()
        {
            if (_explicits == null)
        _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
            return _explicits;
        }

        /// <summary>
        /// The @ prefix is needed because explicit is a C# keyword; the Explicit type is the
        /// query.explicits one chosen by the using alias at the top.
        /// </summary>
        public LogInfo Explicit(Explicit @explicit)
        {
            if (_explicits == null)
        _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
            _explicits.Add(@explicit);
            return this;
        }

        public long? Id()
        {
            return Properties.LongOrDefault(Names.Id);
        }

        public LogInfo Id(long? id)
        {
            Properties.Long(Names.Id, id);
            return this;
        }

        public bool IsLocked()
        {
            return Properties.BoolOrDefault("IsLocked", false).Value;
        }

        public LogInfo IsLocked(bool? isLocked)
        {
            Properties.Bool("IsLocked", isLocked);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault(Names.PartitionId);
        }

        /// <summary>
        /// Takes a non-nullable long, unlike DomainContactEntityId(long?), so this method always
        /// stores a value.
        /// </summary>
        public LogInfo PartitionId(long id)
        {
            Properties.Long(Names.PartitionId, id);
            return this;
        }

        public long? DomainContactEntityId()
        {
            return Properties.LongOrDefault(Names.DomainContactEntityId);
        }

        public LogInfo DomainContactEntityId(long? id)
        {
            Properties.Long(Names.DomainContactEntityId, id);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LogInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public LogInfo Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string ScopedLabel()
        {
            return Properties.String(Names.ScopedLabel);
        }

        public LogInfo ScopedLabel(string label)
        {
            Properties.String(Names.ScopedLabel, label);
            return this;
        }

        /// <summary>
        /// Falls back to SourceType.Definition when nothing is stored.
        /// </summary>
        public SourceType Source()
        {
            return Properties.EnumOrDefault(Names.Source, SourceType.Definition);
        }

        public LogInfo Source(SourceType source)
        {
            Properties.Enum(Names.Source, source);
            return this;
        }

        /// <summary>
        /// Returns null when unset, with no default, so the caller decides what an absent setting
        /// means; ShowCharting, ShowSearch and ShowSettingsConfig work the same way.
        /// </summary>
        public bool? ShowPrinting()
        {
            return Properties.BoolOrDefault(Names.ShowPrinting);
        }

        public LogInfo ShowPrinting(bool? show)
        {
            Properties.Bool(Names.ShowPrinting, show);
            return this;
        }

        public bool? ShowCharting()
        {
            return Properties.BoolOrDefault(Names.ShowCharting);
        }

        public LogInfo ShowCharting(bool? show)
        {
            Properties.Bool(Names.ShowCharting, show);
            return this;
        }

        public bool? ShowSearch()
        {
            return Properties.BoolOrDefault(Names.ShowSearch);
        }

        public LogInfo ShowSearch(bool? show)
        {
            Properties.Bool(Names.ShowSearch, show);
            return this;
        }

        public bool? ShowSettingsConfig()
        {
            return Properties.BoolOrDefault(Names.ShowSettingsConfig);
        }

        public LogInfo ShowSettingsConfig(bool? show)
        {
            Properties.Bool(Names.ShowSettingsConfig, show);
            return this;
        }

        // Multiselect
        public bool? ShowSelectAll()
        {
            // ShowSelectAll has no Names constant and is stored under a literal key.
            return Properties.BoolOrDefault("ShowSelectAll");
        }

        public LogInfo ShowSelectAll(bool? show)
        {
            Properties.Bool("ShowSelectAll", show);
            return this;
        }

        /// <summary>
        /// Returns a shared empty ordered list instead of creating a collection, so reading alone
        /// never calls Properties.New; Sort() creates the collection before adding.
        /// </summary>
        public IOrdered<Sort> Sorts()
        {
            return _sorts ?? (IOrdered<Sort>) OrderedHelper<Sort>.Empty;
        }

        public LogInfo Sort(Sort sort)
        {
            createSorts();

            _sorts.Add(sort);
            return this;
        }

        /// <summary>
        /// Builds the collection only when absent, so Sort() and IBuild.Prepare can both call it
        /// without replacing sorts already added.
        /// </summary>
        private void createSorts()
        {
            if (_sorts == null)
            {
                _sorts = new SortCollection(Properties.New(Names.Sorts));
            }
        }

        /// <summary>
        /// Only the first stored condition is returned.
        /// </summary>
        public Condition Condition()
        {
            return _conditions?.FirstOrDefault();
        }

        /// <summary>
        /// Appends rather than replacing, so after two calls Condition() still returns the first
        /// condition passed.
        /// </summary>
        public LogInfo Condition(Condition condition)
        {
            if (_conditions == null)
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
            _conditions.Add(condition);
            return this;
        }

        public Condition LogDefCondition()
        {
            return _logDefConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Same append pattern as Condition(), kept in a separate collection under the
        /// LogDefCondition key.
        /// </summary>
        public LogInfo LogDefCondition(Condition logDefCondition)
        {
            if (_logDefConditions == null)
                _logDefConditions = new ConditionCollection(Properties.New(Names.LogDefCondition));
            _logDefConditions.Add(logDefCondition);
            return this;
        }

        public IOrdered<Grouping> Groupings()
        {
            return _groupings ?? (IOrdered<Grouping>) OrderedHelper<Grouping>.Empty;
        }

        public LogInfo Grouping(Grouping grouping)
        {
            createGroupings();
            _groupings.Add(grouping);
            return this;
        }

        private void createGroupings()
        {
            if (_groupings == null)
            {
                _groupings = new GroupingCollection(Properties.New(Names.Groupings));
            }
        }

        public IOrdered<LogIndicator> Indicators()
        {
            return _indicators ?? (IOrdered<LogIndicator>) OrderedHelper<LogIndicator>.Empty;
        }

        /// <summary>
        /// Goes through createIndicators, so when onPropertiesSet already built the collection from
        /// stored properties, the new indicator is appended to that one.
        /// </summary>
        public LogInfo Indicator(LogIndicator indicator)
        {
            createIndicators();
            _indicators.Add(indicator);
            return this;
        }

        /// <summary>
        /// No-op when no indicator collection exists yet.
        /// </summary>
        public LogInfo RemoveIndicator(LogIndicator indicator)
        {
            _indicators?.Remove(indicator);
            return this;
        }

        /// <summary>
        /// Builds a plain PropertiedCollection without a factory, whereas onPropertiesSet builds
        /// the stored indicators through LogIndicatorFactory.Create.
        /// </summary>
        private void createIndicators()
        {
            if (_indicators == null)
            {
                _indicators = new PropertiedCollection<LogIndicator>(Properties.New("Indicators"));
            }
        }

        public Partition Partition()
        {
            return _partition;
        }

        /// <summary>
        /// Keeps the typed field and the stored nested properties in step; passing null clears the
        /// field and writes null under the Partition key.
        /// </summary>
        public LogInfo Partition(Partition partition)
        {
            _partition = partition;
            Properties.Properties(Names.Partition, partition?.Properties);
            return this;
        }

        public ThumbnailLayout ThumbnailLayout()
        {
            return _thumbnailLayout;
        }

        public LogInfo ThumbnailLayout(ThumbnailLayout thumbnailLayout)
        {
            _thumbnailLayout = thumbnailLayout;
            // ThumbnailLayout has no Names constant; this literal key must match the one read in
            // onPropertiesSet.
            Properties.Properties("ThumbnailLayout", thumbnailLayout?.Properties);
            return this;
        }
        
        /// <summary>
        /// Falls back to LogType.Default when no Type is stored.
        /// </summary>
        public LogType Type()
        {
            return Properties.EnumOrDefault(Names.Type, LogType.Default);
        }

        public LogInfo Type(LogType type)
        {
            Properties.Enum(Names.Type, type);
            return this;
        }
        
        
        public string FormName()
        {
            return Properties.String(Names.FormName);
        }

        public LogInfo FormName(string formName)
        {
            Properties.String(Names.FormName, formName);
            return this;
        }
        
        /// <summary>
        /// Creates the processor collection on first use, then appends; RemoveProcessor is a no-op
        /// before any processor is added.
        /// </summary>
        public LogInfo Processor(Processor processor)
        {
            createProcessors();
            _processors.Add(processor);
            return this;
        }

        private void createProcessors()
        {
            if (_processors == null)
            {
                _processors = new ProcessorCollection(Properties.New(Names.Processors));
            }
        }

        public LogInfo RemoveProcessor(Processor processor)
        {
            _processors?.Remove(processor);
            return this;
        }

        /// <summary>
        /// Returns the shared empty list when no processor has been added, without creating a
        /// collection.
        /// </summary>
        public IOrdered<Processor> Processors()
        {
            return _processors ?? (IOrdered<Processor>) OrderedHelper<Processor>.Empty;
        }

        public Query Query()
        {
            return _query;
        }
        
        /// <summary>
        /// Falls back to LogSelectionMode.Default when nothing is stored.
        /// </summary>
        public LogSelectionMode SelectionMode()
        {
            return Properties.EnumOrDefault(Names.SelectionMode, LogSelectionMode.Default);
        }

        public LogInfo SelectionMode(LogSelectionMode logSelectionMode)
        {
            Properties.Enum(Names.SelectionMode, logSelectionMode);
            return this;
        }

        /// <summary>
        /// Like Partition(), sets both the typed field and the nested Query properties, so
        /// onPropertiesSet can rebuild the same Query later.
        /// </summary>
        public LogInfo Query(Query query)
        {
            _query = query;
            Properties.Properties(Names.Query, query?.Properties);
            return this;
        }

        public int IndentMultiplier()
        {
            // IntOrDefault already supplies 32 when no value is stored, and the ?? 32 also covers
            // a null result: a log with no setting indents by 32, while a stored 2 yields 2.
            return Properties.IntOrDefault(Names.IndentMultiplier, 32) ?? 32;
        }

        public LogInfo IndentMultiplier(int indentMultiplier)
        {
            Properties.Int(Names.IndentMultiplier, indentMultiplier);
            return this;
        }

        /// <summary>
        /// Stored as a list of longs under the literal Entities key, with no typed field, so
        /// onPropertiesSet does not touch it.
        /// </summary>
        public IEnumerable<long> Entities()
        {
            return Properties.Longs("Entities");
        }

        public LogInfo Entities(IEnumerable<long> entities)
        {
            Properties.Longs("Entities", entities);
            return this;
        }

        #region Construction

        // Use this when constructing from outside methods (XamlParser)
        public LogInfo() : base(Names.LogInfo) { }

        // Use this to construct from an existing property collection
        public LogInfo(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Rebuilds each typed field from the nested collection stored under its key; a missing key
        /// leaves that field as it was, which on a fresh instance is null, so getters fall back to
        /// their lazy or empty forms.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var fieldDefs = Properties.Properties(Names.FieldDefs);
            if (fieldDefs != null)
                _fieldDefs = new FieldDefCollection(fieldDefs);


            var dynamicFieldDefs = Properties.Properties(Names.DynamicFieldDefs);
            if (dynamicFieldDefs != null)
                _dynamicFieldDefs = new FieldDefCollection(dynamicFieldDefs);


            var explicits = Properties.Properties(Names.Explicits);
            if (explicits != null)
                _explicits = new ExplicitCollection(explicits);

            var sorts = Properties.Properties(Names.Sorts);
            if (sorts != null)
                _sorts = new SortCollection(sorts);

            var conditions = Properties.Properties(Names.Condition);
            if (conditions != null)
                _conditions = new ConditionCollection(conditions);

            var logDefConditions = Properties.Properties(Names.LogDefCondition);
            if (logDefConditions != null)
                _logDefConditions = new ConditionCollection(logDefConditions);

            var groupings = Properties.Properties(Names.Groupings);
            if (groupings != null)
                _groupings = new GroupingCollection(groupings);

            // The null-conditional makes _indicators null when no Indicators entry exists; unlike
            // the other parts, this field is assigned even when the key is missing.
            _indicators = Properties.Properties("Indicators")?.ToPropertiedCollection(LogIndicatorFactory.Create);

            var partition = Properties.Properties(Names.Partition);
            if (partition != null)
            {
                _partition = new Partition(partition);
            }

            var processors = Properties.Properties(Names.Processors);
            if (processors != null)
                _processors = new ProcessorCollection(processors);

            var query = Properties.Properties(Names.Query);
            if (query != null)
                _query = new Query(query);

            var thumbnailLayout = Properties.Properties("ThumbnailLayout");
            if (thumbnailLayout != null)
            {
                _thumbnailLayout = new ThumbnailLayout(thumbnailLayout);
            }
        }

        /// <summary>
        /// Creates the four collections whose getters otherwise return the shared empty list, so
        /// that afterwards Sorts(), Groupings(), Indicators() and Processors() return this
        /// instance's own collections.
        /// </summary>
        void IBuild.Prepare()
        {
            createSorts();
            createGroupings();
            createIndicators();
            createProcessors();
        }

        #endregion
    }
}
