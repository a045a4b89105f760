/*
 * Query holds all of a query's settings in one property collection. Simple settings are named
 * entries in that collection, read and written through paired fluent methods, and every setter
 * returns the same instance. Nested parts are each wrapped in a typed object that stores its data
 * in a child collection under its Names key: explicits, scalar explicits, sorts, conditions,
 * groupings, matches, parameters, processors, data functions, partition, lift and marker filter.
 * onPropertiesSet rebuilds these wrappers from child collections that already exist. The create
 * methods and setters add a child collection the first time something is stored. IBuild.Prepare
 * creates a fixed set of collections ahead of use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.Xml.Linq;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.datafunction;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.query.grouping;
using alnevan.galnelio.hub.query.match;
using alnevan.galnelio.hub.query.processor;
using alnevan.galnelio.hub.query.scalarexplicits;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.query
{
  [Bindable(true)]
  public class Query : Propertied, IBuild
  {
    /// <summary>
    /// Keys under which each setting is stored in the property collection; renaming one changes
    /// which stored entry is read and written.
    /// </summary>
    public static class Names
    {
      public const string Name = "Name";
      public const string PartitionMode = "PartitionMode";
      public const string Query = "Query";
      public const string EntityDef = "EntityDef";
      public const string EntityDefPattern = "EntityDefPattern";
      public const string EntityDefs = "EntityDefs";
      public const string EntityDefMode = "EntityDefMode";
      public const string FilterEntityDef = "FilterEntityDef";
      public const string Skip = "Skip";
      public const string Take = "Take";
      public const string TakeAll = "TakeAll";
      public const string EntityRange = "EntityRange";
      public const string FlattenExplicits = "FlattenExplicits";
      public const string FullTextSearch = "FullTextSearch";
      public const string Type = "Type";
      public const string ImplicitsDisabled = "ImplicitsDisabled";
      public const string ImplicitType = "ImplicitType";
      public const string InvolveDisabled = "InvolveDisabled";
      public const string ApplyPermissions = "ApplyPermissions";
      public const string Matches = "Matches";
      public const string Condition = "Condition";
      public const string Explicits = "Explicits";
      public const string ScalarExplicits = "ScalarExplicits";
      public const string Sorts = "Sorts";
      public const string Groupings = "Groupings";
      public const string LoadGroupingCounts = "LoadGroupingCounts";
      public const string LoadGroupingValues = "LoadGroupingValues";
      public const string DataFunctions = "DataFunctions";
      public const string Processors = "Processors";
      public const string ProcessorsDisabled = "ProcessorsDisabled";
      public const string Lift = "Lift";
      public const string Scope = "Scope";
      public const string Partition = "Partition";
      public const string Parameters = "Parameters";
      public const string Mode = "Mode";
      public const string ExcludeTaskPartitions = "ExcludeTaskPartitions";
      public const string MarkerFilter = "MarkerFilter";      
    }

    /// <summary>
    /// Typed wrappers over child property collections; each stays null until onPropertiesSet finds
    /// its child or a create method or setter makes one, and the collection getters substitute an
    /// empty ordered sequence for null.
    /// </summary>
    private ExplicitCollection _explicits;
    private ScalarExplicitCollection _scalarExplicits;
    private SortCollection _sorts;
    private ConditionCollection _conditions;
    private DataFunctionCollection _dataFunctions;
    private ProcessorCollection _processors;
    private GroupingCollection _groupings;
    private MatchCollection _matches;
    private Partition _partition;
    private QueryParameters _queryParameters;
    private QueryLift _lift;
    private QueryMarkerFilter _markerFilter;

    /// <summary>
    /// Passes "Query" to the base constructor and starts with no nested wrappers.
    /// </summary>
    public Query()
      : base("Query")
    {
    }

    /// <summary>
    /// Builds from a PropertyCollection constructed over the other query's properties, so nested
    /// parts come back through onPropertiesSet rather than by sharing this instance's wrapper
    /// fields.
    /// </summary>
    public Query(Query query)
      : this(new PropertyCollection(query.Properties))
    {
    }

    public Query(PropertyCollection properties)
      : base(properties)
    {
    }

    /// <summary>
    /// Rewraps each child collection that is present into its typed field. A missing child leaves
    /// that field as it was. Conditions are read from the singular Condition key.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      PropertyCollection explicits = Properties.Properties(Names.Explicits);

      if (explicits != null)
        _explicits = new ExplicitCollection(explicits);

      PropertyCollection scalarExplicits = Properties.Properties(Names.ScalarExplicits);

      if (scalarExplicits != null)
        _scalarExplicits = new ScalarExplicitCollection(scalarExplicits);

      PropertyCollection sorts = Properties.Properties(Names.Sorts);

      if (sorts != null)
        _sorts = new SortCollection(sorts);

      PropertyCollection conditions = Properties.Properties(Names.Condition);

      if (conditions != null)
        _conditions = new ConditionCollection(conditions);

      PropertyCollection groupings = Properties.Properties(Names.Groupings);

      if (groupings != null)
      {
        _groupings = new GroupingCollection(groupings);
      }

      PropertyCollection matches = Properties.Properties(Names.Matches);

      if (matches != null)
      {
        _matches = new MatchCollection(matches);
      }

      PropertyCollection partition = Properties.Properties(Names.Partition);

      if (partition != null)
        _partition = new Partition(partition);

      PropertyCollection parameters = Properties.Properties(Names.Parameters);

      if (parameters != null)
        _queryParameters = new QueryParameters(parameters);

      PropertyCollection datafunctions = Properties.Properties(Names.DataFunctions);
      if (datafunctions != null)
      {
        _dataFunctions = new DataFunctionCollection(datafunctions);
      }

      PropertyCollection processors = Properties.Properties(Names.Processors);
      if (processors != null)
      {
        _processors = new ProcessorCollection(processors);
      }

      PropertyCollection lift = Properties.Properties(Names.Lift);
      if (lift != null)
      {
        _lift = new QueryLift(lift);
      }

      PropertyCollection markerFilter = Properties.Properties(Names.MarkerFilter);
      if (markerFilter != null)
      {
        _markerFilter = new QueryMarkerFilter(markerFilter);
      }
    }

    [Bindable(true)]
    public long[] EntityRange()
    {
      // Stored format is a comma-joined list: null means unset, a lone comma means an explicitly
      // empty range, and "3,7" reads back as {3, 7}; long.Parse throws on any non-numeric piece.
      string range = Properties.String(Names.EntityRange);

      if (string.IsNullOrEmpty(range))
        return null;

      // A lone comma is the marker for an empty array; splitting it would otherwise yield two
      // empty strings that long.Parse rejects.
      if (range == ",")
        return new long[0];

      return range.Split(',').Select(long.Parse).ToArray();
    }

    public Query EntityRange(params long[] entityRange)
    {
      // Mirrors the reader's encoding: null clears the entry, an empty array writes ",", and {3,
      // 7} writes "3,7".
      if (entityRange == null)
        Properties.String(Names.EntityRange, null);
      else if (entityRange.Length == 0)
        Properties.String(Names.EntityRange, ",");
      else
        Properties.String(Names.EntityRange, string.Join(",", entityRange));

      return this;
    }

    [Bindable(true)]
    [EntityDefEditor(true, true)]
    public string EntityDef()
    {
      return Properties.String(Names.EntityDef);
    }

    public Query EntityDef(string entityDef)
    {
      Properties.String(Names.EntityDef, entityDef);
      return this;
    }

    [Bindable(false)]
    public string EntityDefPattern()
    {
      return Properties.String(Names.EntityDefPattern);
    }

    public Query EntityDefPattern(string entityDefPattern)
    {
      Properties.String(Names.EntityDefPattern, entityDefPattern);
      return this;
    }

    [Bindable(false)]
    public string FilterEntityDef()
    {
      return Properties.String(Names.FilterEntityDef);
    }

    public Query FilterEntityDef(string filterEntityDef)
    {
      Properties.String(Names.FilterEntityDef, filterEntityDef);
      return this;
    }

    [Bindable(true)]
    public IEnumerable<string> EntityDefs()
    {
      // Names are stored joined by commas, so an unset or empty entry yields nothing and "A,B"
      // yields A then B.
      string e = Properties.String(Names.EntityDefs);

      if (string.IsNullOrEmpty(e))
        yield break;

      foreach (string x in e.Split(','))
        yield return x;
    }

    public Query EntityDefs(params string[] entityDefs)
    {
      return EntityDefs(entityDefs.AsEnumerable());
    }

    public Query EntityDefs(IEnumerable<string> entityDefs)
    {
      // An empty sequence stores an empty string, which the getter reads back as no entries.
      string edef = string.Join(",", entityDefs.ToArray());
      Properties.String(Names.EntityDefs, edef);
      return this;
    }

    [Bindable(true)]
    public EntityDefMode? EntityDefMode()
    {
      EntityDefMode mode;
      // An explicitly stored mode always wins over the inferred one.
      bool parsed = base.Properties.TryEnum(Names.EntityDefMode, out mode);

      if (parsed)
        return mode;

      // With no stored mode, the mode is inferred: Multiple when at least one name is in
      // EntityDefs or a pattern is set, otherwise null. For example, EntityDefs("A", "B") with no
      // stored mode yields Multiple.
      return EntityDefs().Any() || !string.IsNullOrEmpty(EntityDefPattern())
        ? alnevan.galnelio.hub.query.EntityDefMode.Multiple
        : (EntityDefMode?) null;
    }

    public Query EntityDefMode(EntityDefMode? entityDefMode)
    {
      base.Properties.Enum(Names.EntityDefMode, entityDefMode);
      return this;
    }

    [Bindable(true)]
    public bool ExcludeTaskPartitions()
    {
      return Properties.BoolOrDefault(Names.ExcludeTaskPartitions, false).Value;
    }

    public Query ExcludeTaskPartitions(bool excludeTaskPartitions)
    {
      Properties.Bool(Names.ExcludeTaskPartitions, excludeTaskPartitions);
      return this;
    }

    [Bindable(false)]
    public QueryMode Mode()
    {
      // Defaults to QueryMode.System when no mode is stored.
      return Properties.EnumOrDefault(Names.Mode, QueryMode.System);
    }

    public Query Mode(QueryMode mode)
    {
      Properties.Enum(Names.Mode, mode);
      return this;
    }

    [Bindable(true)]
    public int Skip()
    {
      // Defaults to 0 when unset.
      return Properties.IntOrDefault(Names.Skip, 0).Value;
    }

    public Query Skip(int skip)
    {
      Properties.Int(Names.Skip, skip);
      return this;
    }

    [Bindable(true)]
    public string Name()
    {
      return Properties.String(Names.Name);
    }

    public Query Name(string name)
    {
      Properties.String(Names.Name, name);
      return this;
    }

    [Bindable(true)]
    public int Take()
    {
      // Defaults to 100 when unset, so a query without an explicit Take is limited to 100 unless
      // TakeAll is set.
      return Properties.IntOrDefault(Names.Take, 100).Value;
    }

    public Query Take(int take)
    {
      Properties.Int(Names.Take, take);
      return this;
    }

    [Bindable(true)]
    public bool TakeAll()
    {
      return Properties.BoolOrDefault(Names.TakeAll, false).Value;
    }

    public Query TakeAll(bool takeAll)
    {
      base.Properties.Bool(Names.TakeAll, takeAll);
      return this;
    }

    [Bindable(false)]
    public string FullTextSearch()
    {
      return Properties.String(Names.FullTextSearch);
    }

    public Query FullTextSearch(string fullTextSearch)
    {
      Properties.String(Names.FullTextSearch, fullTextSearch);
      return this;
    }

    [Bindable(true)]
    public QueryType Type()
    {
      return Properties.EnumOrDefault(Names.Type, QueryType.Default);
    }

    public Query Type(QueryType type)
    {
      Properties.Enum(Names.Type, type);
      return this;
    }

    [Bindable(true)]
    public bool? ImplicitsDisabled()
    {
      return Properties.BoolOrDefault(Names.ImplicitsDisabled);
    }

    public Query ImplicitsDisabled(bool? implicitsDisabled)
    {
      Properties.Bool(Names.ImplicitsDisabled, implicitsDisabled);
      return this;
    }

    [Bindable(true)]
    public bool? FillDisabled()
    {
      // Stored under a literal key that has no entry in Names.
      return Properties.BoolOrDefault("FillDisabled");
    }

    public Query FillDisabled(bool? fillDisabled)
    {
      Properties.Bool("FillDisabled", fillDisabled);
      return this;
    }

    [Bindable(true)]
    public ImplicitType? ImplicitType()
    {
      return Properties.EnumOrNull<ImplicitType>(Names.ImplicitType);
    }

    public Query ImplicitType(ImplicitType? implicitType)
    {
      Properties.Enum(Names.ImplicitType, implicitType);
      return this;
    }

    [Bindable(true)]
    public bool? FlattenExplicits()
    {
      return Properties.BoolOrDefault(Names.FlattenExplicits);
    }

    public Query FlattenExplicits(bool? flattenExplicits)
    {
      Properties.Bool(Names.FlattenExplicits, flattenExplicits);
      return this;
    }

    [Bindable(true)]
    public bool? InvolveDisabled()
    {
      return Properties.BoolOrDefault(Names.InvolveDisabled);
    }

    public Query InvolveDisabled(bool? disableInvolve)
    {
      Properties.Bool(Names.InvolveDisabled, disableInvolve);
      return this;
    }

    public IOrdered<DataFunction> DataFunctions()
    {
      // Returns the stored collection, or a shared empty sequence when none has been created.
      return _dataFunctions ?? OrderedHelper<DataFunction>.Empty;
    }

    public Query DataFunction(DataFunction dataFunction)
    {
      // Created lazily so a query that never uses data functions gets no DataFunctions child
      // collection.
      if (_dataFunctions == null)
        _dataFunctions = new DataFunctionCollection(Properties.New(Names.DataFunctions));

      // Deduplicates by Definition, so adding a second function with an equal Definition leaves
      // the collection unchanged.
      if (!_dataFunctions.Any(d => d.Definition == dataFunction.Definition))
      {
        _dataFunctions.Add(dataFunction);
      }

      return this;
    }

    [Bindable(true)]
    public bool? ProcessorsDisabled()
    {
      return Properties.BoolOrDefault(Names.ProcessorsDisabled);
    }

    public Query ProcessorsDisabled(bool? processorsDisabled)
    {
      Properties.Bool(Names.ProcessorsDisabled, processorsDisabled);
      return this;
    }

    [Bindable(true)]
    public IOrdered<Processor> Processors()
    {
      return _processors ?? OrderedHelper<Processor>.Empty;
    }

    public Query Processor(Processor processor)
    {
      // Ensures the collection exists before the add; the Processors getter still returns an empty
      // sequence until then.
      createProcessors();
      _processors.Add(processor);
      return this;
    }

    public Query ClearProcessors()
    {
      // Empties the existing collection but keeps it, so its child collection stays in the
      // properties.
      _processors?.Clear();
      return this;
    }

    protected void createProcessors()
    {
      if (_processors == null)
        _processors = new ProcessorCollection(Properties.New(Names.Processors));
    }

    [Bindable(false)]
    public bool ApplyPermissions()
    {
      return Properties.BoolOrDefault(Names.ApplyPermissions, false).Value;
    }

    public Query ApplyPermissions(bool applyPermissions)
    {
      Properties.Bool(Names.ApplyPermissions, applyPermissions);
      return this;
    }

    [Bindable(true)]
    public IOrdered<Explicit> Explicits()
    {
      return _explicits ?? OrderedHelper<Explicit>.Empty;
    }

    [Bindable(false)]
    public IEnumerable<DataExplicit> DataFunctionExplicits()
    {
      // Keeps only DataExplicit entries whose behaviors report EvaluateDataFunctions as true;
      // entries with null behaviors are dropped. ToList returns a separate list, so later changes
      // to the explicits do not show in it.
      if (_explicits != null && _explicits.Any())
      {
        return _explicits
          .OfType<DataExplicit>()
          .Where(d => d.ExplicitBehaviors()?.EvaluateDataFunctions() == true)
          .ToList();
      }

      return OrderedHelper<DataExplicit>.Empty;
    }

    [Bindable(true)]
    public IOrdered<ScalarExplicit> ScalarExplicits()
    {
      return _scalarExplicits ?? OrderedHelper<ScalarExplicit>.Empty;
    }

    public Query ScalarExplicits(IEnumerable<string> paths)
    {
      // Appends to any existing scalar explicits rather than replacing them, and skips null or
      // empty paths.
      _scalarExplicits = _scalarExplicits ?? new ScalarExplicitCollection(Properties.New(Names.ScalarExplicits));
      foreach (string path in paths)
      {
        if (!string.IsNullOrEmpty(path))
        {
          ScalarExplicit e = new ScalarExplicit().Path(path);
          _scalarExplicits.Add(e);
        }
      }
      return this;
    }

    [Bindable(true)]
    public IOrdered<Sort> Sorts()
    {
      return _sorts ?? OrderedHelper<Sort>.Empty;
    }

    public QueryMarkerFilter MarkerFilter()
    {
      // Returns null when no marker filter was loaded or set.
      return _markerFilter;
    }

    public Query MarkerFilter(QueryMarkerFilter markerFilter)
    {
      _markerFilter = markerFilter;
      // Writes the filter's properties into the MarkerFilter child so the stored data matches the
      // field.
      Properties.Properties(Names.MarkerFilter, markerFilter.Properties);
      return this;
    }

    #region Condition

    public Query ClearConditions()
    {
      // Null-conditional, so clearing before any condition exists does nothing.
      _conditions?.Clear();
      return this;
    }

    public Query ClearExplicits()
    {
      _explicits?.Clear();
      return this;
    }

    public Query DataExplicits(params string[] paths)
    {
      // Forwards to the sequence overload, which skips null and empty paths.
      return DataExplicits(paths.AsEnumerable());
    }

    public Query DataExplicits(IEnumerable<string> paths)
    {
      foreach (string path in paths)
      {
        if (!string.IsNullOrEmpty(path))
        {
          // Each non-empty path becomes its own DataExplicit appended after the existing
          // explicits.
          DataExplicit de = new DataExplicit(path);
          addExplicit(de);
        }
      }

      return this;
    }

    public Query DataExplicits(IEnumerable<DataExplicit> dataExplicits)
    {
      foreach (DataExplicit dataExplicit in dataExplicits)
      {
        addExplicit(dataExplicit);
      }

      return this;
    }

    public Query FunctionExplicit(string name, string path, DataFunction dataFunction)
    {
      FunctionExplicit functionExplicit = new FunctionExplicit(name, path, dataFunction);
      addExplicit(functionExplicit);
      return this;
    }

    public Query Explicit(Explicit @explicit)
    {
      addExplicit(@explicit);
      return this;
    }

    public DataConditionBuilder<Query> Data(string path)
    {
      // The builder receives setCondition as its callback, so finishing the builder replaces the
      // whole root condition.
      return new DataConditionBuilder<Query>(this, setCondition, path);
    }

    public Query AnyOfConditions(Action<ConditionBuilder> build)
    {
      // The builder fills this list, and all collected conditions are wrapped in one
      // AnyOfCondition that becomes the root.
      List<Condition> conditions = new List<Condition>();
      ConditionBuilder conditionBuilder = new ConditionBuilder(conditions);
      build(conditionBuilder);
      setCondition(new AnyOfCondition(conditions));
      return this;
    }

    public Query AllOfConditions(Action<ConditionBuilder> build)
    {
      // Same as AnyOfConditions, but the collected conditions are wrapped in an AllOfCondition.
      List<Condition> conditions = new List<Condition>();
      ConditionBuilder conditionBuilder = new ConditionBuilder(conditions);
      build(conditionBuilder);
      setCondition(new AllOfCondition(conditions));
      return this;
    }

    [Bindable(true)]
    public Condition Condition()
    {
      // Holds at most one root condition, because setCondition clears the collection before
      // adding; the root is that first entry, or null when none is stored.
      ConditionCollection conditions = _conditions;
      if (conditions == null)
        return null;

      return conditions.FirstOrDefault();
    }

    public ConditionCollection Conditions()
    {
      // Returns the raw collection, which is null until a condition has been loaded or set.
      return _conditions;
    }

    public Query Condition(Condition condition)
    {
      setCondition(condition);
      return this;
    }

    public Query Conditions(Action<ConditionBuilder> build)
    {
      List<Condition> conditions = new List<Condition>();
      ConditionBuilder conditionBuilder = new ConditionBuilder(conditions);
      build(conditionBuilder);
      // Only the first condition the builder produced becomes the root; any others are discarded.
      // If none were produced, the condition is cleared.
      setCondition(conditions.FirstOrDefault());
      return this;
    }

    /// <summary>
    /// Applies the mutator to every LinkCondition under the root. A root that is itself a
    /// LinkCondition is replaced by the mutator's result. Otherwise the root's children are walked
    /// recursively.
    /// </summary>
    public void ModifyLinkCondition(Func<LinkCondition, Condition> mutator)
    {
      if (mutator == null)
        return;

      // Returns without change when there is no mutator or no root condition.
      Condition cndtn = _conditions?.FirstOrDefault();
      if (cndtn == null)
        return;

      if (cndtn is LinkCondition condition)
      {
        setCondition(mutator(condition));
      }
      else
      {
        modifyLinkCondition(_conditions?.FirstOrDefault(), mutator);
      }
    }

    /// <summary>
    /// Walks one level of child conditions and recurses into any ICollectionCondition. Each
    /// LinkCondition whose mutator result is a different object is swapped for that result at the
    /// same position.
    /// </summary>
    private void modifyLinkCondition(PropertiedCollection<Condition> conditions, Func<LinkCondition, Condition> mutator)
    {
      if (conditions == null)
        return;

      int i = 0;
      // Iterates over a ToList snapshot so the Remove and Insert below do not disturb the
      // enumeration.
      foreach (Condition cnd in conditions.ToList())
      {
        if (cnd is LinkCondition linkCondition)
        {
          Condition ret = mutator(linkCondition);

          // Reference comparison: a mutator that edits the condition in place and returns it
          // leaves the list alone. For children [L0, C1], a new result for L0 is removed and
          // reinserted at index 0, keeping the order.
          if (ret != linkCondition)
          {
            // Condition was modified
            conditions.Remove(linkCondition);
            conditions.Insert(i, ret);
          }
        }
        else if (cnd is ICollectionCondition collCondition)
        {
          // Nested collection conditions are walked with the same mutator. The index still
          // advances past them, so positions stay aligned with the snapshot.
          modifyLinkCondition(cnd, mutator);
        }

        i++;
      }
    }

    /// <summary>
    /// Same traversal as ModifyLinkCondition, but it targets DataCondition instances.
    /// </summary>
    public void ModifyDataCondition(Func<DataCondition, Condition> mutator)
    {
      if (mutator == null)
        return;

      Condition cndtn = _conditions?.FirstOrDefault();
      if (cndtn == null)
        return;

      if (cndtn is DataCondition condition)
      {
        setCondition(mutator(condition));
      }
      else
      {
        modifyDataCondition(_conditions?.FirstOrDefault(), mutator);
      }
    }

    /// <summary>
    /// Mirrors modifyLinkCondition for DataCondition: it uses a snapshot, replaces in place only
    /// when the mutator returns a different object, and recurses into collection conditions.
    /// </summary>
    private void modifyDataCondition(PropertiedCollection<Condition> conditions, Func<DataCondition, Condition> mutator)
    {
      if (conditions == null)
        return;

      int i = 0;
      foreach (Condition cnd in conditions.ToList())
      {
        if (cnd is DataCondition dataCondition)
        {
          Condition ret = mutator(dataCondition);

          if (ret != dataCondition)
          {
            // Condition was modified
            conditions.Remove(dataCondition);
            conditions.Insert(i, ret);
          }
        }
        else if (cnd is ICollectionCondition collCondition)
        {
          modifyDataCondition(cnd, mutator);
        }

        i++;
      }
    }

    #endregion Condition

    #region Sort

    public Query Sort(Sort sort)
    {
      addSort(sort);
      return this;
    }

    public SortBuilder<Query> Sort(string path)
    {
      // The builder calls back into addSort, so the finished sort is appended after any existing
      // sorts.
      return new SortBuilder<Query>(this, addSort, path);
    }

    public Query RemoveSort(Sort sort)
    {
      _sorts?.Remove(sort);
      return this;
    }

    public Query ClearSorts()
    {
      // Keeps the existing collection and only empties it.
      if (_sorts != null)
        _sorts.Clear();

      return this;
    }

    #endregion Sort

    #region Private Condition

    /// <summary>
    /// Single root rule: the collection is created on first use or emptied otherwise, and the new
    /// condition is then added alone. Passing null leaves an empty collection, which clears the
    /// condition.
    /// </summary>
    private void setCondition(Condition condition)
    {
      if (_conditions == null)
      {
        _conditions = new ConditionCollection(Properties.New(Names.Condition));
      }
      else
      {
        _conditions.Clear();
      }

      if (condition != null)
      {
        _conditions.Add(condition);
      }
    }

    #endregion Private Condition

    #region Private Explicit

    /// <summary>
    /// All explicit setters route through here, so the Explicits child collection is created on the
    /// first add.
    /// </summary>
    private void addExplicit(Explicit explicit_)
    {
      createExplicits();
      _explicits.Add(explicit_);
    }

    protected void createExplicits()
    {
      // Idempotent; it creates the collection only when none exists, so repeated calls keep
      // existing entries.
      if (_explicits == null)
        _explicits = new ExplicitCollection(Properties.New(Names.Explicits));
    }

    #endregion Private Explicit

    #region Private Sort

    private void addSort(Sort sort)
    {
      createSorts();
      _sorts.Add(sort);
    }

    protected void createSorts()
    {
      // Idempotent lazy creation of the Sorts child collection.
      if (_sorts == null)
        _sorts = new SortCollection(Properties.New(Names.Sorts));
    }

    #endregion Private Sort

    #region Grouping

    public Query ClearGroupings()
    {
      _groupings?.Clear();
      return this;
    }

    public Query Grouping(Grouping grouping)
    {
      // Ensures the collection exists, then appends; duplicates are not filtered.
      createGroupings();
      _groupings.Add(grouping);
      return this;
    }

    [Bindable(true)]
    public IOrdered<Grouping> Groupings()
    {
      return _groupings ?? OrderedHelper<Grouping>.Empty;
    }

    public Query RemoveGrouping(Grouping grouping)
    {
      _groupings?.Remove(grouping);
      return this;
    }

    protected void createGroupings()
    {
      // Idempotent lazy creation of the Groupings child collection.
      if (_groupings == null)
        _groupings = new GroupingCollection(Properties.New(Names.Groupings));
    }

    #endregion Grouping

    #region Match

    public Query ClearMatches()
    {
      _matches?.Clear();
      return this;
    }

    public Query Match(BaseMatch match)
    {
      // createMatches guarantees a collection, so the null-conditional add always reaches it.
      createMatches();
      _matches?.Add(match);
      return this;
    }

    [Bindable(true)]
    public IOrdered<BaseMatch> Matches()
    {
      return _matches ?? OrderedHelper<BaseMatch>.Empty;
    }

    public Query Matches(IEnumerable<BaseMatch> matches)
    {
      // A null or empty sequence does nothing and does not create the Matches child collection.
      if (matches != null && matches.Any())
      {
        createMatches();
        _matches?.AddRange(matches);
      }
      return this;
    }

    public Query RemoveMatch(BaseMatch match)
    {
      _matches?.Remove(match);
      return this;
    }
    protected void createMatches()
    {
      if (_matches == null)
        _matches = new MatchCollection(Properties.New(Names.Matches));
    }

    #endregion Match

    [Bindable(true)]
    public bool IncludeEmptyGroupingValues()
    {
      // Stored under a literal key that has no entry in Names; defaults to false.
      return Properties.BoolOrDefault("IncludeEmptyGroupingValues", false).Value;
    }

    public Query IncludeEmptyGroupingValues(bool includeEmptyGroupingValues)
    {
      Properties.Bool("IncludeEmptyGroupingValues", includeEmptyGroupingValues);
      return this;
    }

    [Bindable(true)]
    public bool LoadGroupingCounts()
    {
      return Properties.BoolOrDefault(Names.LoadGroupingCounts, false).Value;
    }

    public Query LoadGroupingCounts(bool loadGroupingCounts)
    {
      Properties.Bool(Names.LoadGroupingCounts, loadGroupingCounts);
      return this;
    }

    [Bindable(true)]
    public bool LoadGroupingValues()
    {
      return Properties.BoolOrDefault(Names.LoadGroupingValues, false).Value;
    }

    public Query LoadGroupingValues(bool loadGroupingValues)
    {
      Properties.Bool(Names.LoadGroupingValues, loadGroupingValues);
      return this;
    }

    [Bindable(true)]
    public Partition Partition()
    {
      // Reading has a side effect: when no partition exists, a default one is created and written
      // into the properties, so the getter never returns null.
      if (_partition == null)
        Partition(new Partition());

      return _partition;
    }

    public Query Partition(PartitionScope scope)
    {
      // Replaces any existing partition with a new one that carries only the given scope.
      _partition = new Partition().Scope(scope);
      Properties.Properties(Names.Partition, _partition?.Properties);
      return this;
    }

    public Query Partition(Partition partition)
    {
      _partition = partition;
      // Keeps the field and the Partition child collection in step; a null argument passes null
      // properties for the child.
      Properties.Properties(Names.Partition, partition?.Properties);
      return this;
    }

    public Query Partition(long partitionId)
    {
      // Goes through the getter, so a missing partition is created first and the id is then set on
      // it.
      Partition().Id(partitionId);
      return this;
    }

    [Bindable(true)]
    public QueryLift Lift()
    {
      // Returns null unless a lift was loaded or set.
      return _lift;
    }

    public Query Lift(QueryLift lift)
    {
      // Writes the child collection before updating the field; a null lift passes null properties.
      Properties.Properties(Names.Lift, lift?.Properties);
      _lift = lift;
      return this;
    }

    public Query ClearParameters()
    {
      _queryParameters?.Clear();
      return this;
    }

    public Query Parameter(QueryParameter parameter)
    {
      // Creates the Parameters collection on first add, then appends.
      createParameters();
      _queryParameters.Add(parameter);
      return this;
    }

    [Bindable(true)]
    public IOrdered<QueryParameter> Parameters()
    {
      return _queryParameters ?? OrderedHelper<QueryParameter>.Empty;
    }

    public T Parameter<T>(string parameterName) where T : QueryParameter
    {
      // Returns the first parameter with a matching name, or null when none matches or when the
      // match is not of type T.
      return Parameters().FirstOrDefault(o => o.Name() == parameterName) as T;
    }

    public Query RemoveParameter(QueryParameter parameter)
    {
      _queryParameters?.Remove(parameter);
      return this;
    }

    protected void createParameters()
    {
      // Idempotent lazy creation of the Parameters child collection.
      if (_queryParameters == null)
        _queryParameters = new QueryParameters(Properties.New(Names.Parameters));
    }

    public bool DataScopeProcessed()
    {
      // Stored under a literal key; an unset value reads as false.
      return Properties.BoolOrDefault("DataScopeProcessed", false) ?? false;
    }

    public Query DataScopeProcessed(bool dataScopeProcessed)
    {
      Properties.Bool("DataScopeProcessed", dataScopeProcessed);
      return this;
    }

    public override string ToString()
    {
      // Renders the whole property tree, nested collections included, as XML.
      return Properties.CreateXml().ToString();
    }

    /// <summary>
    /// Creates six collections ahead of use: explicits, sorts, groupings, parameters, processors
    /// and matches. Conditions, data functions, scalar explicits, partition, lift and marker filter
    /// stay as they are.
    /// </summary>
    void IBuild.Prepare()
    {
      createExplicits();
      createSorts();
      createGroupings();
      createParameters();
      createProcessors();
      createMatches();
    }
  }
}
