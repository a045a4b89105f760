/*
 * Configures a tag box used as an items field, with the same settings as TagBox plus a query
 * string. Selection mode, paths and dependency flags are kept directly in the property store. Four
 * nested collections (explicits, label paths, query parameter paths and the items condition) sit
 * behind wrapper fields that start null. Writers create a collection on first use, onPropertiesSet
 * rebuilds wrappers for collections already stored, and IBuild.Prepare forces the label and query
 * parameter collections. Unlike TagBox, it can also replace its whole set of data explicits in one
 * call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using ExplicitCollection = alnevan.galnelio.hub.query.explicits.ExplicitCollection;
using ItemsField_ = alnevan.galnelio.hub.definition.visual.ItemsField<alnevan.galnelio.hub.definition.visual.TagBoxItemsField>;

namespace alnevan.galnelio.hub.definition.visual;
using Explicit = alnevan.galnelio.hub.query.explicits.Explicit;

[Bindable(true)]
public class TagBoxItemsField : ItemsField_, IDependent, IBuild
{
    private static class Names
    {
        /// <summary>
        /// Used as the base name in the default constructor, so new instances get the same TagBox
        /// name that TagBox uses.
        /// </summary>
        public const string TagBox = nameof(TagBox);

        public const string SelectionMode = nameof(SelectionMode);
        public const string Query = nameof(Query);

        public const string QueryParameterPaths = nameof(QueryParameterPaths);

        public const string DataPath = nameof(DataPath);

        public const string DependentPath = nameof(DependentPath);
        public const string DependencyBehavior = nameof(DependencyBehavior);

        public const string Explicits = nameof(Explicits);
        public const string LabelPaths = nameof(LabelPaths);
        public const string ItemsPath = nameof(ItemsPath);
        public const string ItemsWhere = nameof(ItemsWhere);
    }

    /// <summary>
    /// Lazily created wrappers over nested property collections; each stays null until written or
    /// rebuilt by onPropertiesSet.
    /// </summary>
    ExplicitCollection? _explicits;
    LabelPathCollection? _labelPaths;
    QueryParameterPathCollection? _queryParameterPaths;

    ConditionCollection? _whereConditions;

    [Bindable(true)]
    public SelectionMode SelectionMode()
    {
        // Falls back to SelectionMode.Default when unset; global:: is needed because the method
        // name hides the enum type.
        return Properties.EnumOrDefault(Names.SelectionMode, global::alnevan.galnelio.hub.definition.visual.SelectionMode.Default);
    }

    public TagBoxItemsField SelectionMode(SelectionMode selectionMode)
    {
        Properties.Enum(Names.SelectionMode, selectionMode);
        return this;
    }
    [Bindable(true)]
    [QueryEditor]
    public string? Query()
    {
        // Returns null when no query text has been stored.
        return Properties.String(Names.Query);
    }
    
    public TagBoxItemsField Query(string? query)
    {
        Properties.String(Names.Query, query);
        return this;
    }
    
    public TagBoxItemsField QueryParameterPath(QueryParameterPath queryParameterPath)
    {
        createQueryParameterPaths();
        // The ! holds because the create call just ran.
        _queryParameterPaths!.Add(queryParameterPath);

        return this;
    }
    [Bindable(true)]
    public IOrdered<QueryParameterPath> QueryParameterPaths()
    {
        return _queryParameterPaths ?? OrderedHelper<QueryParameterPath>.Empty;
    }
    
    public TagBoxItemsField RemoveQueryParameterPath(QueryParameterPath queryParameterPath)
    {
        // Does nothing when no parameter path was ever added.
        _queryParameterPaths?.Remove(queryParameterPath);
        return this;
    }

    void createQueryParameterPaths()
    {
        if (_queryParameterPaths == null)
            _queryParameterPaths = new QueryParameterPathCollection(Properties.New(Names.QueryParameterPaths));
    }

    [Bindable(true)]
    [PathEditor]
    public string DataPath()
    {
        // The ! only silences the nullable warning; an unset path is not replaced by a value.
        return Properties.String(Names.DataPath)!;
    }

    public TagBoxItemsField DataPath(string path)
    {
        Properties.String(Names.DataPath, path);
        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string DependentPath()
    {
        return Properties.String(Names.DependentPath)!;
    }

    public TagBoxItemsField DependentPath(string path)
    {
        Properties.String(Names.DependentPath, path);
        return this;
    }
    [Bindable(true)]
    public DependencyFlags DependencyBehavior()
    {
        return Properties.EnumOrDefault(Names.DependencyBehavior, DependencyFlags.Default);
    }

    public TagBoxItemsField DependencyBehavior(DependencyFlags flags)
    {
        Properties.Enum(Names.DependencyBehavior, flags);
        return this;
    }

    [Bindable(false)]
    public IEnumerable<DataExplicit> DataExplicits()
    {
        // Filters out any Explicit entries that are not DataExplicit.
        return _explicits == null ? Enumerable.Empty<DataExplicit>() : _explicits.OfType<DataExplicit>();
    }

    public TagBoxItemsField DataExplicits(params string[] paths)
    {
        // The cast picks the IEnumerable<string> overload; a string[] argument would otherwise
        // bind to this params overload again. It cannot match the IEnumerable<DataExplicit>
        // overload because string does not convert to DataExplicit.
        return DataExplicits(paths as IEnumerable<string>);
    }

    public TagBoxItemsField DataExplicits(IEnumerable<string> paths)
    {
        // Appends: each path becomes a new DataExplicit added after any existing entries.
        foreach (var path in paths)
        {
            var dataExplicit = new DataExplicit(path);
            addExplicit(dataExplicit);
        }

        return this;
    }

    public TagBoxItemsField DataExplicits(IEnumerable<DataExplicit>? dataExplicits)
    {
        // Replaces rather than appends, because Clear removes every explicit of any kind before
        // the new ones are added. With two stored explicits, a one-item list leaves one entry, and
        // null leaves the collection empty.
        _explicits?.Clear();
        if (dataExplicits != null)
        {
            foreach (var dataExplicit in dataExplicits)
                addExplicit(dataExplicit);
        }

        return this;
    }

    public TagBoxItemsField LabelPath(LabelPath labelPath)
    {
        createLabelPaths();

        _labelPaths!.Add(labelPath);

        return this;
    }

    public TagBoxItemsField LabelPaths(LabelPathCollection? labelPaths)
    {
        // Field and stored nested collection are replaced together. Null sets both to null, and
        // the getter later recreates an empty collection.
        _labelPaths = labelPaths;

        Properties.Properties(Names.LabelPaths, labelPaths?.Properties);

        return this;
    }

    [Bindable(true)]
    public LabelPathCollection LabelPaths()
    {
        // Creates the collection on demand, so the result is never null.
        createLabelPaths();
        return _labelPaths!;
    }

    public string ItemsPath()
    {
        return Properties.String(Names.ItemsPath);
    }

    public TagBoxItemsField ItemsPath(string itemsPath)
    {
        Properties.String(Names.ItemsPath, itemsPath);
        return this;
    }
    [Bindable(true)]
    public Condition? ItemsWhere()
    {
        var conditionCollection = _whereConditions;
        if (conditionCollection == null)
            return null;

        // Only the first condition is exposed; the setter keeps at most one.
        return conditionCollection.FirstOrDefault();
    }
    public TagBoxItemsField ItemsWhere(Condition? condition)
    {
        // Clearing first makes this a replace. Null after a condition leaves an empty collection,
        // so the getter returns null.
        _whereConditions?.Clear();

        if (condition != null)
        {
            if (_whereConditions == null)
                _whereConditions = new ConditionCollection(Properties.New(Names.ItemsWhere));

            _whereConditions.Add(condition);
        }

        return this;
    }
    public TagBoxItemsField() : base(Names.TagBox)
    {
    }

    public TagBoxItemsField(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Only collections present in the loaded store get wrappers; the others stay null for lazy
    /// creation.
    /// </summary>
    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        var explicitsProperties = Properties.Properties(Names.Explicits);
        if (explicitsProperties != null)
            _explicits = new ExplicitCollection(explicitsProperties);

        var labelPropertyCollection = Properties.Properties(Names.LabelPaths);
        if (labelPropertyCollection != null)
            _labelPaths = new LabelPathCollection(labelPropertyCollection);
        
        var queryParametersPropertyCollection = Properties.Properties(Names.QueryParameterPaths);
        if (queryParametersPropertyCollection != null)
            _queryParameterPaths = new QueryParameterPathCollection(queryParametersPropertyCollection);
        
        var whereProperties = Properties.Properties(Names.ItemsWhere);
        if (whereProperties != null)
            _whereConditions = new ConditionCollection(whereProperties);
    }

    /// <summary>
    /// Used by both DataExplicits writers; it creates the Explicits store on first use.
    /// </summary>
    private void addExplicit(Explicit explicit_)
    {
        if (_explicits == null)
            _explicits = new ExplicitCollection(Properties.New(Names.Explicits));

        _explicits.Add(explicit_);
    }

    void createLabelPaths()
    {
        if (_labelPaths == null)
            _labelPaths = new LabelPathCollection(Properties.New(Names.LabelPaths));
    }

    /// <summary>
    /// Explicits and the items condition are not created here.
    /// </summary>
    void IBuild.Prepare()
    {
        createLabelPaths();
        createQueryParameterPaths();
    }
}
